using System;
using System.Collections.Generic;

namespace GarneVan
{
	/// <summary>
	/// Custom comparer for sorting by site (clinic) name within
	/// a region number (VISN number).
	/// </summary>
	public class VaSiteVisnComparer : IComparer<VaSite>
	{
		#region IComparer<VaSite> Members
		/// <summary>
		/// Comparison function for sorting.
		/// </summary>
		/// <param name="x">One VaSite object.</param>
		/// <param name="y">A second VaSite object.</param>
		/// <returns>-1 if x is less than y. 0 if they are equal, 1 if x is greater than y.</returns>
		public int Compare(VaSite x, VaSite y)
		{
			// each site object has a site name (friendly) and visn
			// (region) number.  Sort by the visn number first then
			// by the site name

			int visnX = int.Parse(x.RegionNumber);
			int visnY = int.Parse(y.RegionNumber);

			int result = visnX.CompareTo(visnY);
			if (result != 0) return result;
			return x.SiteName.CompareTo(y.SiteName);
		}
		#endregion
	}
}
