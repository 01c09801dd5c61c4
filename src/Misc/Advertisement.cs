/*
 * Builds the HTML for a 468 by 60 banner ad and inserts given markup into the hosting web page
 * beside the Silverlight plugin. It also checks whether ad markup is already there. All page
 * access goes through the HTML bridge.
 */
using System;
using System.Windows.Browser;

namespace VelreVio.AirHockey.Misc{
public class Advertisement{
	public string GetAdvertisementHtml(){
		string publisherId="YOUR_PUBLISHER_ID";
		string advertisementString=
			"<div style=\"text-align:center;white-space:nowrap;margin: 10px 0px 0px 0px;\">" +
			"<iframe border=\"0\" style=\"width:468px;height:60px;\" marginwidth=\"0\" marginheight=\"0\" scrolling=\"no\" " +
			" src=\"http://ads.xxx.adbrite.com/adserver/display_iab_ads.php?sid=" + publisherId + "&title_color=0000FF&text_color=000000&" +
			"background_color=FFFFFF&border_color=CCCCCC&url_color=008000&newwin=&zs=&width=468&height=60\">" +
			"</iframe>" +
			"<span>" +
			"<a style=\"margin:0px;padding:0px;font-size:0px;\" target=\"_top\" href=\"http://www.adbrite.com/mb/commerce/purchase_form.php?opid=" + publisherId + "&afsid=1\">" +
			"<img src=\"http://files.adbrite.com/mb/images/adbrite-your-ad-here-banner.gif\" style=\"background-color:#CCCCCC;border:none;padding:0;margin:0;vertical-align:top;\" " +
			"alt=\"Your Ad Here\"  width=\"11\" height=\"60\" border=\"0\" /></a>" +
			"</span>" +
			"</div>";
		return advertisementString;
	}
	
	/// <summary>
	/// Returns false rather than throwing: a plugin with no Id and any exception from the HTML
	/// bridge both give false. insertionObject becomes the raw innerHTML of a new div with id
	/// insertionId, which is appended into the plugin's parent element with the plugin given as the
	/// reference element.
	/// </summary>
	public bool TryDomInsertion(string insertionObject, string insertionId){
        bool succeeded=true;
        try
        {
			HtmlDocument document=HtmlPage.Document;
			if(string.IsNullOrEmpty(HtmlPage.Plugin.Id)){
				succeeded=false;
			}else{
	            // Create insertion object and attach insertion object to HTML DOM
	            HtmlElement div = HtmlPage.Document.CreateElement("div");
	            div.Id = insertionId;
	            div.SetProperty("innerHTML", insertionObject);
	            HtmlElement parentControl=HtmlPage.Plugin.Parent;
	            parentControl.AppendChild(div, HtmlPage.Plugin);
			}
        }
        catch (Exception)
        {
            succeeded = false;
        }
        return succeeded;
	}
	
	public bool AreAdsEnabled{
		get{
			// Reports whether the HTML bridge is available, not anything about the ad itself.
			return HtmlPage.IsEnabled;
		}
	} 
	
	public bool IsAdOnPage(){
		// Detects the ad by checking whether the plugin parent's inner HTML contains a fixed
		// marker. Any failure counts as no ad.
		if(string.IsNullOrEmpty(HtmlPage.Plugin.Id)==false){
			try{
				HtmlDocument document=HtmlPage.Document;
	            // Looks the plugin element up by its Id; if no element is found, the next line
	            // throws, and the catch turns that into false.
	            HtmlElement pluginObject=document.GetElementById(HtmlPage.Plugin.Id);
				HtmlElement parentControl=pluginObject.Parent;
				if(parentControl.GetProperty("innerHTML").ToString().Contains("adbrite")){
					return true;
				}
			}catch(Exception){
				return false;
			}
		}
		return false;
	}
}
} // End namespace VelreVio.AirHockey.Misc
