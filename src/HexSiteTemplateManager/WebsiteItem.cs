namespace HexSiteTemplateManager
{
	/// <summary>
	/// Tag for en hjemmeside i træet.
	/// </summary>
	public class WebsiteItem
	{
		public string WebsiteId;
	}
}
