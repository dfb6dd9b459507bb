/*
 * Shows an About dialog whose window title and labels are filled from the executing assembly's
 * attributes, with a description loaded from an RTF file. The constructor reads the attribute
 * properties once, right after InitializeComponent has created the controls. The owner can use the
 * write-only RegCode and ActivateCode setters before showing the dialog to fill or hide each code
 * row. The update link opens a separate modal dialog.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace RenteRo
{
	/// <summary>
	/// Summary description for AboutBox.
	/// </summary>
	internal partial class AboutBox : Form
	{
		public AboutBox()
		{
			InitializeComponent();
			this.Text = String.Format("About {0}", AssemblyTitle);
			this.labelProductName.Text = AssemblyProduct;
			this.labelVersion.Text = String.Format("Version {0}", AssemblyVersion);
			this.labelCopyright.Text = AssemblyCopyright;
			this.labelCompanyName.Text = AssemblyCompany;
			// The path is relative, so the file is looked up in the process's current directory.
			// Any failure to load it, whether the file is missing or unreadable, leaves the
			// placeholder text instead of throwing.
			try
			{
				this.textBoxDescription.LoadFile("Description.rtf");
			}
			catch
			{
				this.textBoxDescription.Text = "~ Description is not found ~";
			}

		}

		#region Assembly Attribute Accessors

		public string AssemblyTitle
		{
			get
			{
				object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
				if (attributes.Length > 0)
				{
					AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
					if (titleAttribute.Title != "")
					{
						return titleAttribute.Title;
					}
				}
				// Reached when there is no title attribute or its title is empty. It falls back to
				// the assembly's file name without its extension, so a CodeBase ending in app.exe
				// gives app.
				return System.IO.Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
			}
		}

		public string AssemblyVersion
		{
			get
			{
				return Assembly.GetExecutingAssembly().GetName().Version.ToString();
			}
		}

		public string AssemblyDescription
		{
			get
			{
				object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
				if (attributes.Length == 0)
				{
					return "";
				}
				return ((AssemblyDescriptionAttribute)attributes[0]).Description;
			}
		}

		public string AssemblyProduct
		{
			get
			{
				object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
				if (attributes.Length == 0)
				{
					return "";
				}
				return ((AssemblyProductAttribute)attributes[0]).Product;
			}
		}

		public string AssemblyCopyright
		{
			get
			{
				object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
				if (attributes.Length == 0)
				{
					return "";
				}
				return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
			}
		}

		public string AssemblyCompany
		{
			get
			{
				object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
				if (attributes.Length == 0)
				{
					return "";
				}
				return ((AssemblyCompanyAttribute)attributes[0]).Company;
			}
		}

		public string RegCode
		{
			// An empty string clears and hides both the code box and its label. Any other value
			// shows both, including null, since null is not equal to "".
			set
			{
				if (value != "")
				{
					this.txtCode.Text = value;
					this.txtCode.Visible = true;
					this.lblReg.Visible = true;
				}
				else
				{
					this.txtCode.Text = "";
					this.txtCode.Visible = false;
					this.lblReg.Visible = false;
				}
			}
		}

		public string ActivateCode
		{
			set
			{
				if (value != "")
				{
					this.txtActivate.Text = value;
					this.txtActivate.Visible = true;
					this.lblActivate.Visible = true;
				}
				else
				{
					this.txtActivate.Text = "";
					this.txtActivate.Visible = false;
					this.lblActivate.Visible = false;
				}
			}
		}
		#endregion

		private void llblUpdate_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Shown modally, so the About box waits until the update dialog is closed.
			UpdateVersion fU = new UpdateVersion();
			fU.ShowDialog();
		}

		private void AboutBox_Load(object sender, EventArgs e)
		{
			okButton.Focus();
		}
	}
}
