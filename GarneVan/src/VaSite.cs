/*
 * Holds one site's number, name, region number and abbreviation, plus host names and ports for a
 * Vista server and a Teldemex server, all as freely settable properties. The two constructors
 * differ only in the abbreviation. ToString gives a display label, and CompareTo orders sites by
 * name alone, so a default sort of these sites is alphabetical by name. HasTeldemex reports
 * whether the Teldemex connection details are filled in.
 */
using System;
using System.Windows.Forms;

namespace GarneVan
{
	/// <summary>
	/// Summary description for Site.
	/// </summary>
	public class VaSite : IComparable<VaSite>
	{
		#region declarations
		private string mstrSiteNumber;
		private string mstrSiteName;
		private string mstrTeldemexServer;
		private int mintTeldemexPort;

		private string mstrVistaServer;
		private string mstrRegionNumber;
		private int mintVistaPort;
		private string mstrSiteAbbr;
		#endregion
		#region properties
		public string SiteAbbr
		{
			get { return mstrSiteAbbr; }
			set { mstrSiteAbbr = value; }
		}
		public string VistaServer
		{
			get { return mstrVistaServer; }
			set { mstrVistaServer = value; }
		}
		public int VistaPort
		{
			get { return mintVistaPort; }
			set { mintVistaPort = value; }
		}
		public string RegionNumber
		{
			get { return mstrRegionNumber; }
			set { mstrRegionNumber = value; }
		}
		public string SiteNumber
		{
			get { return mstrSiteNumber; }
			set { mstrSiteNumber = value; }
		}
		public string SiteName
		{
			get { return mstrSiteName; }
			set { mstrSiteName = value; }
		}
		public string TeldemexServer
		{
			get { return mstrTeldemexServer; }
			set { mstrTeldemexServer = value; }
		}
		public int TeldemexPort
		{
			get { return mintTeldemexPort; }
			set { mintTeldemexPort = value; }
		}
		#endregion
		#region construtor
		/// <summary>
		/// SiteAbbr stays null with this overload.
		/// </summary>
		public VaSite(string siteNumber, string siteName, string regionNumber, string vistaServer, int vistaPort, string teldemexServer, int teldemexPort)
		{
			mstrSiteName = siteName;
			mstrSiteNumber = siteNumber;
			mstrTeldemexServer = teldemexServer;
			mintTeldemexPort = teldemexPort;

			mstrVistaServer = vistaServer;
			mintVistaPort = vistaPort;
			mstrRegionNumber = regionNumber;
		}
		public VaSite(string siteNumber, string siteName, string regionNumber, string vistaServer, int vistaPort, 
			string teldemexServer, int teldemexPort, string siteAbbr)
		{
			mstrSiteName = siteName;
			mstrSiteNumber = siteNumber;
			mstrTeldemexServer = teldemexServer;
			mintTeldemexPort = teldemexPort;

			mstrVistaServer = vistaServer;
			mintVistaPort = vistaPort;
			mstrRegionNumber = regionNumber;
			mstrSiteAbbr = siteAbbr;
		}
		#endregion construtor
		#region methods
		public override string ToString()
		{
			// For example, name "Alpha" and number "123" give "Alpha(123)", with no space before
			// the parenthesis; a null part is joined as empty text.
			return mstrSiteName + "(" + mstrSiteNumber + ")";
		}
		#endregion methods
		#region IsValid
		public bool HasTeldemex
		{
			get
			{
				// Site is considered valid if the teldemex server and port exist
				if ((mstrTeldemexServer == null) || (mstrTeldemexServer.Length == 0))
					return false;
				// A zero or negative port counts as unset, so the int default of 0 fails this
				// check.
				if (mintTeldemexPort <= 0)
					return false;
				return true;
			}
		}
		#endregion IsValid
		#region IComparable
		public int CompareTo(VaSite other)
		{
			// Only the name decides order, using culture-sensitive string comparison, so two sites
			// with equal names compare as 0 whatever their numbers. A null name on this instance
			// or a null other throws.
			return mstrSiteName.CompareTo(other.mstrSiteName);
		}
		#endregion IComparable
	}
}
