/*
 * Stores client records in an untyped CollectionBase list and finds the clients whose shared file
 * name contains a pattern.
 */
using System;
using System.Collections.Generic;

namespace TCPConnect.Master
{
    public  class ClientInfo
    {
		public string username;
		public string password;
		public string ipaddress;
		public string sharedfileName;
		public string sharedfilesSize;
		public string sharedfilesPath;
    }

    public class ClientCollection:System.Collections.CollectionBase
    {
        public void AddClient(Object client)
        {
            List.Add(client);
        }


        public int GetCount()
        {
			return List.Count;
        }

		public Object GetAt(int npos)
		{
			// Positions out of range return null instead of throwing.
			if (npos < 0 || npos >= this.GetCount()) 
			{
				return null;
			}
			return List[npos];
		}

		public System.Collections.ArrayList SearchFiles(string pat)
		{
			System.Collections.ArrayList sublist= new System.Collections.ArrayList();
			for(int i = 0; i< List.Count;i++)
			{
				// Every stored element must be a ClientInfo with a non-null sharedfileName, or the
				// search throws. Matching uses IndexOf, so it is case-sensitive.
				var ci = (ClientInfo)List[i];
				int pos = ci.sharedfileName.IndexOf(pat);
				if(pos >=0)
				{
					sublist.Add( ci);
				}
			}
			return sublist;
		}

    }
}
