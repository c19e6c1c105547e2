/*
 * Website settings dialog with eight text fields. The label order in the base constructor matches
 * the order of the Values array in both directions.
 */
namespace HexSiteTemplateManager
{
	/// <summary>
	/// Opret eller rediger en hjemmesides indstillinger.
	/// </summary>
	public class FormWebsite : FormFields
	{
		public string name = "";
		public string mailserver = "";
		public string sendername = "";
		public string senderemail = "";
		public string bounceMailServer = "";
		public string bounceUsername = "";
		public string bouncePassword = "";
		public string homePath = "";

		public FormWebsite() : base("Hjemmeside", "Navn", "Mailserver", "Afsenders navn", "Afsenders e-mail", "Bounce mailserver", "Bounce brugernavn", "Bounce adgangskode", "Hjemmesti")
		{
			// Index 6 is the seventh label, the bounce password, so its box masks the typed
			// characters.
			Box(6).UseSystemPasswordChar = true;
		}

		protected override string[] Values
		{
			get { return new string[] {name, mailserver, sendername, senderemail, bounceMailServer, bounceUsername, bouncePassword, homePath}; }
			set
			{
				name = value[0];
				mailserver = value[1];
				sendername = value[2];
				senderemail = value[3];
				bounceMailServer = value[4];
				bounceUsername = value[5];
				bouncePassword = value[6];
				homePath = value[7];
			}
		}
	}
}
