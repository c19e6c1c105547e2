namespace HexSiteTemplateManager
{
	/// <summary>
	/// Tag for en skabelon i træet (TemplateId "0" er mappen "Skabeloner").
	/// </summary>
	public class TemplateItem
	{
		public string TemplateId;
		public string WebsiteId;
	}
}
