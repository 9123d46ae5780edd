/*
 * Panel data for a web page view: URL, mode flag, title, two callbacks and two floats.
 */
using QFramework;

namespace QFramework.Example
{
public class UiWebPageData : UIPanelData
{
	public string strUrl;
	public int urlOrHtml;
	public string title;
	public CallBack complete;
	public CallBack callBack;
	public float top=0.08f;
	public float buttom=0.92f;
}
}
