/*
 * Holds descriptive settings for a product as plain strings: a title, a version, several link
 * addresses, sales and support text, a code, a registration location and an offer message.
 */
namespace CaldeBex
{
/// <summary>
/// Each property reads and writes its private field directly with no checks, so every value is null
/// until a caller sets it.
/// </summary>
public class Product
{
	private string title;
	private string version;
	/// <summary>
	/// The link fields are plain strings rather than Uri values, so no address format is checked.
	/// </summary>
	private string buyUrl;
	private string sales;
	private string support;
	private string helpUrl;
	private string supportUrl;
	private string aboutUrl;
	private string contactUrl;
	private string demoUrl;
	/// <summary>
	/// code and regLocation are exposed as productCode and RegLocation, not under the pd_ names the
	/// other properties use.
	/// </summary>
	private string code;
	private string regLocation;
	private string offerMessage;

	public string pd_title {get {return this.title;} set {this.title = value;}}
	public string pd_version {get {return this.version;} set {this.version = value;}}
	public string pd_buyurl {get {return this.buyUrl;} set {this.buyUrl = value;}}
	public string pd_sales {get {return this.sales;} set {this.sales = value;}}
	public string pd_support {get {return this.support;} set {this.support = value;}}
	public string pd_helpurl {get {return this.helpUrl;} set {this.helpUrl = value;}}
	public string pd_support_url {get {return this.supportUrl;} set {this.supportUrl = value;}}
	public string pd_about_url {get {return this.aboutUrl;} set {this.aboutUrl = value;}}
	public string pd_contact_url {get {return this.contactUrl;} set {this.contactUrl = value;}}
	public string pd_demo_url {get {return this.demoUrl;} set {this.demoUrl = value;}}
	public string productCode {get {return this.code;} set {this.code = value;}}
	public string RegLocation {get {return this.regLocation;} set {this.regLocation = value;}}
	public string offermessage {get {return this.offerMessage;} set {this.offerMessage = value;}}
}
}
