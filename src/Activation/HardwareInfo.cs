/*
 * Reads the processor id and name through WMI, or from /etc/machine-id and /proc/cpuinfo when WMI
 * throws NotImplementedException, and turns the id into a decimal hardware id padded toward 20
 * digits.
 */
using System;
using System.Globalization;
using System.IO;
using System.Management;

namespace Activation
{
	public class HardwareInfo
	{
		public string GetHardwareID()
		{
			string Key = this.HardwareList("Win32_processor", "ProcessorId");
			// The hex id is reread as a decimal number. For example, a 12-digit result gets (index
			// % 10) for index 12 to 19 appended, "23456789", giving 20 digits. Lengths up to 3, or
			// from 15 up, stay unchanged.
			string str = ulong.Parse(Key, NumberStyles.HexNumber).ToString();
			if (str.Length > 3 && str.Length < 15)
			{
				int index = str.Length;
				while (index < 20)
				{
					str += (index % 10).ToString();
					++index;
				}
			}
			return str;
		}

		public string GetComputerName()
		{
			return this.HardwareList("Win32_processor", "Name");
		}

		private string HardwareList(string Key, string PropertyName)
		{
			ManagementObjectCollection managementObjectCollection;
			try
			{
				managementObjectCollection = new ManagementObjectSearcher("select * From " + Key).Get();
			}
			catch (NotImplementedException)
			{
				// No WMI (Mono): the processor id is the first 16 hex digits of /etc/machine-id and
				// the name is the "model name" line of /proc/cpuinfo.
				if (PropertyName == "ProcessorId")
					return File.ReadAllText("/etc/machine-id").Trim().Substring(0, 16);
				foreach (string line in File.ReadAllLines("/proc/cpuinfo"))
				{
					if (line.StartsWith("model name"))
						return line.Substring(line.IndexOf(':') + 1).Trim();
				}
				return Key;
			}
			foreach (ManagementBaseObject managementBaseObject in managementObjectCollection)
			{
				foreach (PropertyData propertyData in managementBaseObject.Properties)
				{
					if (propertyData.Name == PropertyName)
					{
						// If no object has the property, Key still holds the WMI class name and
						// that is returned. With several objects, the last match wins.
						Key = (string)propertyData.Value;
						break;
					}
				}
			}
			return Key;
		}
	}
}
