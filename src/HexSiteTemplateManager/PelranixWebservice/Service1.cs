using System.Configuration;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace HexSiteTemplateManager.PelranixWebservice
{
	/// <summary>
	/// Klient til producentens opdateringstjeneste (SOAP); adressen står i programmets .config.
	/// </summary>
	[WebServiceBinding(Name="Service1Soap", Namespace="http://tempuri.org/")]
	public class Service1 : SoapHttpClientProtocol
	{
		// Læses før SoapHttpClientProtocol første gang indlæser sin egen konfiguration.
		private static readonly string url = ConfigurationManager.AppSettings["HexSiteTemplateManager.PelranixWebservice.Service1"];

		public Service1()
		{
			this.Url = url;
		}

		[SoapDocumentMethod("http://tempuri.org/checkForUpdates", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public bool checkForUpdates(string productName, string version)
		{
			object[] results = this.Invoke("checkForUpdates", new object[] {productName, version});
			return (bool)results[0];
		}
	}
}
