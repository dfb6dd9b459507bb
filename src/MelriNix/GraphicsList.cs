using System.Collections.Generic;

namespace MelriNix
{
	/// <summary>
	/// The crop rectangles drawn on a MelriNixBox. Index 0 is the one added last.
	/// </summary>
	class GraphicsList
	{
		private List<DrawRectangle> graphicsList = new List<DrawRectangle>();

		public int Count
		{
			get { return graphicsList.Count; }
		}

		public DrawRectangle this[int index]
		{
			get { return graphicsList[index]; }
		}

		/// <summary>
		/// The rectangles whose Selected is set.
		/// </summary>
		public IEnumerable<DrawRectangle> Selection
		{
			get
			{
				foreach (DrawRectangle o in graphicsList)
				{
					if (o.Selected)
						yield return o;
				}
			}
		}

		public void Add(DrawRectangle obj)
		{
			graphicsList.Insert(0, obj);
		}

		public void Clear()
		{
			graphicsList.Clear();
		}
	}
}
