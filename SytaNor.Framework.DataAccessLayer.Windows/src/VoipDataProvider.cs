/*
 * Asks a VoIP web service to check a phone number for a given operator, using the URL from the
 * VoipWebServiceUrl app setting, and falls back to the input number on any failure.
 */
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace SytaNor.Framework.DataAccessLayer.Windows
{
	public class VoipDataProvider : ISytaNorVoipDataProvider
	{
		#region Methods :
		#region CheckPhoneNumber :
		public string CheckPhoneNumber(string PhoneNumber, string VoIPOperator)
		{
			// Seeded with the input so that, if the service call throws, the caller still gets the
			// original number.
			string TempPhoneNumber = PhoneNumber;
			try
			{
				using(Utility.SytaNor.Wrapper.Voip.Voip VoipWebServ = new Utility.SytaNor.Wrapper.Voip.Voip())
				{
					VoipWebServ.Url = System.Configuration.ConfigurationManager.AppSettings["VoipWebServiceUrl"];
					// Timeout is in milliseconds, so the call gives up after 15 seconds.
					VoipWebServ.Timeout = 15000;
					TempPhoneNumber = VoipWebServ.CheckPhoneNumber(PhoneNumber, VoIPOperator);
				}
			}
			catch
			{}

			return TempPhoneNumber;
		}
		#endregion
		#endregion
	}
}
