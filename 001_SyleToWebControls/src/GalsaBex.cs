/*
 * Renders a tree navigation web control from an XML structure document. It adds state and settings
 * to that XML and runs it through an XSL stylesheet built from embedded resources. Render calls
 * BuildOutput, which resolves paths and loads the stylesheet, reads the posted hidden fields and
 * emits the client script and CSS. BuildNavMarkup then loads the structure, gives items ids and
 * opened or selected flags, and transforms it. Problems are collected as codes in a message
 * collection; once any exist, a message table is rendered instead of the tree. Open and selected
 * item ids travel between requests in hidden inputs whose names come from a CRC of the control's
 * UniqueID, and postbacks raise OnItemClick.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;
using System.Xml;
using System.Xml.Xsl;
using System.Security.Cryptography;
using System.Text;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Collections; 
using System.Xml.XPath;
using System.Security.Policy;
using SyleTo.WebControls.Common;

namespace SyleTo.WebControls
{
	/// <summary>
	/// GalsaBex class.
	/// </summary>
	[DefaultProperty("StructureFileURL")]
	[ToolboxData("<{0}:GalsaBex runat=server></{0}:GalsaBex>")]
    [DefaultEvent("OnItemClick")]
	
	public class GalsaBex : WebControl, IPostBackEventHandler
	{
		#region Private elements of the Control
		/// <summary>
		/// Category names shown in the designer's property grid for the attributes below.
		/// </summary>
		private const string SettingsAppearance = "GalsaBex (Appearance)";
		private const string SettingsBehavior = "GalsaBex (Behavior)";
		private const string SettingsData = "GalsaBex (Data)";
		private const string SettingsEvents = "GalsaBex (Events)";
	
		/// <summary>
		/// NavID holds the control's UniqueID. NavIDCRC is the client key built from it by
		/// MakeClientKey, and every generated script name and hidden field uses that key as its
		/// prefix.
		/// </summary>
		private string NavID="";
		private string NavIDCRC="";
		/// <summary>
		/// _BinPath is found by FindBinPath and handed to the char encoder as its resource folder.
		/// _ApplicationPath is the request's application path, with the root written as an empty
		/// string.
		/// </summary>
		private string _BinPath=""; 
		private string _ApplicationPath="";

		/// <summary>
		/// Text of the embedded main stylesheet. Its $Processing$ placeholder is replaced with the
		/// processing part before the text is parsed into _DataParser.
		/// </summary>
		private string DataParserMainTemplate="";
		private string DataParserProcessing="";
		private XmlDocument _XmlData;
		private XmlDocument _DataParser;
		private MessageCollection myMessagesHeap;
		private Resource myResource;
		private CharEncoder myCharEncoder;
		/// <summary>
		/// Milliseconds, as WebRequest.Timeout expects, for every web request made by OpenUrlStream
		/// and PathExists.
		/// </summary>
		const	int	URLOperationsTimeout	=5000; 
		/// <summary>
		/// Comma-delimited id lists with a comma at each end, such as ",1,4,", so a lookup for
		/// ",1," can never match id 11. Each _hf field holds the hidden input built from its list.
		/// </summary>
		private string vs_OpenedNodes=",";
		private string vs_OpenedNodes_hf="";
		/// <summary>
		/// Read back from the post and written out unchanged; it defaults to "0,0" when absent or
		/// empty.
		/// </summary>
		private string vs_Scroll="0,0";
		private string vs_Scroll_hf="";
		private string vs_SelectedNodes=",";
		private string vs_SelectedNodes_hf="";
		const string	_JSFile	= "Nav.js"; //Client Side JavaScript File

		#region DEFAULT VALUES
		/// <summary>
		/// These defaults are used by both the DefaultValue attributes and the field initialisers.
		/// The four image sizes are also the fallback when reading a skin image fails.
		/// </summary>
		const string	_DefaultCSSFileName	 					= "StyleDefault.CSS"; 
		const bool		def_AutoPostBack						= false;
		const bool		def_EnableViewState						= true;
		const string	def_LicenseFileName						= "Nav_Lic.xml";
		const bool		def_ExpandSinglePath					= false;
		const ClientScriptSourceValues	def_ClientScriptSource	= ClientScriptSourceValues.GeneratedByComponent;
		const string	def_ClientSideProcedureName				= "";
		const CSSSourceValues	def_CSSSource					= CSSSourceValues.SkinFolder;
		const string	def_CSSClassesPrefix					= "";  
		const string	def_SkinFolderURL						= "";
		const string	def_StructureFileURL					= "";
		const bool		def_ShowLines							= false;
		const int		def_OpenCloseImgWidth					= 18;
		const int		def_OpenCloseImgHeight					= 18;
		const int		def_LineImgWidth						= 18;
		const int		def_LineImgHeight						= 18;
		#endregion

		private Page	    _BasePage								= null;
		private bool		_AutoPostBack							= def_AutoPostBack;
		private bool		_EnableViewState						= def_EnableViewState;
		private string		_LicenseFileName						= def_LicenseFileName;
		private bool		_ExpandSinglePath						= def_ExpandSinglePath;
		private ClientScriptSourceValues _ClientScriptSource		= def_ClientScriptSource;
		private string      _ClientSideProcedureName				= def_ClientSideProcedureName;
		private CSSSourceValues  _CSSSource							= def_CSSSource;
		private string      _CSSClassesPrefix						= def_CSSClassesPrefix;
		private string		_SkinFolderURL							= def_SkinFolderURL;
		private string		_StructureFileURL						= def_StructureFileURL;
		private XmlDocument _StructureXMLDocument					=null;
		private bool		_ShowLines								= def_ShowLines;
		/// <summary>
		/// ReadOpenCloseImageSize and ReadLineImageSize overwrite these from the skin images. With
		/// ShowLines off, the line sizes copy the open/close sizes.
		/// </summary>
		private int			OpenCloseImgWidth						= def_OpenCloseImgWidth;
		private int			OpenCloseImgHeight						= def_OpenCloseImgHeight; 
		private int			LineImgWidth							= def_LineImgWidth;
		private int			LineImgHeight							= def_LineImgHeight;
		#endregion

		// Constructor.
		public GalsaBex()
		{
			// Loads the embedded main stylesheet text. Any failure records ER:1004 and returns
			// before the two documents are created; BuildOutput checks that code first, so later
			// steps never reach the missing documents.
			try
			{
				myResource = new Resource();
				myResource.DefaultNamespace = "SyleTo.WebControls";
				myMessagesHeap = new MessageCollection();
				myCharEncoder = new CharEncoder();
				myCharEncoder.Resource=myResource;
                myResource.ResourceName = "DataParser.xsl";  
				DataParserMainTemplate=myResource.GetTxtResource();
			}
			catch (Exception ex)
			{
				string message=ex.Message;
				myMessagesHeap.Add("ER:1004");
				return;
			}
			_XmlData = new XmlDocument();
			_DataParser = new XmlDocument();
		}

        /// <summary>
        /// ASP.NET calls this with the argument posted for this control, and that argument is
        /// passed on unchanged as ItemID. Nothing happens when no handler is attached.
        /// </summary>
        public void RaisePostBackEvent(string s)
        {

            if (this.OnItemClick != null)
            {
                NavEventArgs args = new NavEventArgs();
                args.ComponentID = this.UniqueID;
                string clientKey = MakeClientKey(this.UniqueID);
                args.ItemID = s;
                OnItemClick(this, args);
            }
        }

		/// <summary>
		/// The inherited style properties below are hidden from the designer and always read back
		/// as fixed values. Their setters are not overridden, but Render never calls the base and
		/// writes only the built markup, so no WebControl tag or style attribute is emitted.
		/// </summary>
		[Browsable(false)]
		public override Unit Width
		{
			get
			{
				return Unit.Pixel(0);
			}
		}

		// Height.
		[Browsable(false)]
		public override Unit Height
		{
			get
			{
				return Unit.Pixel(0);
			}
		}

		// BackColor.
		[Browsable(false)]
		public override Color BackColor
		{
			get
			{
				return Color.Red;
			}
		}
   
		// BorderColor.
		[Browsable(false)]
		public override Color BorderColor
		{
			get
			{
				return Color.Red;
			}
		}
        
		// ForeColor.
		[Browsable(false)]
		public override Color ForeColor
		{
			get
			{
				return Color.Red;
			}
		}

		// BorderStyle
		[Browsable(false)]
		public override BorderStyle BorderStyle
		{
			get
			{
				return BorderStyle.None;
			}
		}
		
		// BorderWidth.
		[Browsable(false)]
		public override Unit BorderWidth
		{
			get
			{
				return Unit.Pixel(0);
			}
		}

		// CssClass.
		[Browsable(false)]
		public override string CssClass
		{
			get
			{
				return "";
			}
		}

		// Font.
		[Browsable(false)]
		public override FontInfo Font
		{
			get
			{
				return null;
			}
		} 

		// AccessKey.
		[Browsable(false)]
		public override string AccessKey
		{
			get
			{
				return "";
			}
		}
	
		// Enabled.
		[Browsable(false)]
		public override bool Enabled
		{
			get
			{
				return true;
			}
		}

		// TabIndex.
		[Browsable(false)]
		public override short TabIndex
		{
			get
			{
				return 0;
			}
		}

		// ToolTip.
		[Browsable(false)]
		public override string ToolTip
		{
			get
			{
				return "";
			}
		} 

		#region -= GalsaBex Events =-
		[Category(SettingsEvents),
		DefaultValue(""),
		Description("Fires on the server side when a Nav Item is clicked.")]
		public event NavEventHandler OnItemClick;
      	#endregion
		#region -= GalsaBex Properties =-
		/// <summary>
		/// On first read this falls back to base.Page and caches it. Setting it makes script
		/// registration and the postback checks use that page instead.
		/// </summary>
		[Description("Reference to the base page.")]
		public Page BasePage
		{
			get
			{
				if (_BasePage == null)
				{
					_BasePage = base.Page;
				}
				return _BasePage;
			}
			set
			{
				_BasePage = value;
			}
		}


		[Category(SettingsBehavior), 
		DefaultValue(def_AutoPostBack),
		Description("Gets or sets whether the control posts back to the server when an Item is clicked.")]
		public bool AutoPostBack
		{
			get
			{
				return _AutoPostBack;
			}
			set
			{
				_AutoPostBack = value;
			}
		}


		/// <summary>
		/// Backed by its own field rather than the base implementation. ProcessItems,
		/// BuildInitScript and GetSelectedItemID read it to decide whether the posted
		/// opened/selected lists win over the XML.
		/// </summary>
		[Category(SettingsBehavior),
		DefaultValue(def_EnableViewState),
		Description("Whether the control automatically saves its state for use in round-trips.")]
		public override bool EnableViewState
		{
			get
			{
				return _EnableViewState;
			}
			set
			{
				_EnableViewState = value;
			}
		}


		/// <summary>
		/// Trimmed on set, so a null value throws. The name goes to the char encoder, together with
		/// the bin folder, when the processing stylesheet is obtained.
		/// </summary>
		[Description("The name of the file that includes component License Key.\r\nExample:\r\nNav_Lic.xml"),
		Category(SettingsData),
		DefaultValue(def_LicenseFileName)]
		public string LicenseFileName
		{
			get
			{
				return _LicenseFileName;
			}
			set
			{
				_LicenseFileName	= value.Trim(); 
			}
		} 

		[Category(SettingsBehavior),
		DefaultValue(def_ExpandSinglePath), 
		Description("Gets or sets a value indicating whether only the current branch is expanded.")]
		public bool ExpandSinglePath
		{
			get
			{
				return _ExpandSinglePath;
			}
			set
			{
				_ExpandSinglePath = value;
			}
		}


		[Category(SettingsBehavior),
		DefaultValue(def_ClientScriptSource),
		Description("The source of the client-side script code.")]
		public ClientScriptSourceValues ClientScriptSource
		{
			get
			{
				return _ClientScriptSource;
			}
			set
			{
				_ClientScriptSource = value;
			}
		} 


		/// <summary>
		/// When this is not empty, its name is written into the init script and a
		/// RunClientSideProcedure element is added for the stylesheet.
		/// </summary>
		[Category(SettingsBehavior),
		DefaultValue(def_ClientSideProcedureName),
		Description("The name of the Client Side Procedure. Called when an Item is clicked.")]
		public string ClientSideProcedureName
		{
			get
			{
				return _ClientSideProcedureName;
			}
			set
			{
				_ClientSideProcedureName = value.Trim();
			}
		}


		[Category(SettingsData),
		DefaultValue(def_CSSSource),
		Description("The location of the Nav CSS Style.\r\nUse the \"Page\" value if CSS Style classes are placed in the <style> element inside the <head> section.\r\nAlso, use this value if ASPX page uses the <link> element to apply an external CSS Style file.")]
		public CSSSourceValues CSSSource
		{
			get
			{
				return _CSSSource;
			}
			set
			{
				_CSSSource	= value;
			}
		}

		/// <summary>
		/// ResolveClassesPrefix may replace this value during rendering. A null set throws because
		/// of Trim.
		/// </summary>
		[Category(SettingsData),
		DefaultValue(def_CSSClassesPrefix),
		Description("Prefix for CSS Style classes.")]
		public string CSSClassesPrefix
		{
			get
			{
				return _CSSClassesPrefix;
			}
			set
			{
				_CSSClassesPrefix	= value.Trim();
			}
		} 



		[Category(SettingsData),
		DefaultValue(def_SkinFolderURL),
		Editor(typeof(System.Web.UI.Design.XmlUrlEditor),typeof(System.Drawing.Design.UITypeEditor)),
		Description("Folder for all component skin parts (CSS, icons, lines, etc.)\r\nExamples:\r\n~/Skin_Nav/ (absolute path)\r\n./Skin_Nav/ (relative path)\r\nhttp://localhost/GalsaBex/Skin_Nav/ (full path)\r\n")]
		public string SkinFolderURL
		{
			get
			{
				return _SkinFolderURL;
			}
			set
			{
				_SkinFolderURL	= value.Trim(); 
				
				// Adds a trailing slash so file names can be appended directly: "./Skin" becomes
				// "./Skin/". An empty value stays empty, because LastIndexOf returns -1, which
				// equals Length-1 for an empty string.
				if(_SkinFolderURL.LastIndexOf("/")!=_SkinFolderURL.Length-1)
				{
					_SkinFolderURL+="/";
				}
			}
		}


		[Category(SettingsData),
		DefaultValue(def_StructureFileURL),
		Editor(typeof(System.Web.UI.Design.XmlUrlEditor),typeof(System.Drawing.Design.UITypeEditor)),
		Description("URL for the Nav Structure File.\r\nExamples:\r\n~/StructureFiles/Structure.XML (absolute path)\r\n./StructureFiles/Structure.XML (relative path)\r\nhttp://localhost/GalsaBex/StructureFiles/Structure.XML (full path)\r\n")]
		public string StructureFileURL
		{
			get
			{
				return _StructureFileURL;
			}
			set
			{
				_StructureFileURL	= value.Trim();
			}
		}


		/// <summary>
		/// When set, this takes precedence over StructureFileURL and is used as is. The id
		/// attributes, state flags and settings elements added during rendering therefore end up in
		/// this same document.
		/// </summary>
		[Browsable(false),Description("Structure XML Document.")]
		public XmlDocument StructureXMLDocument
		{
			get
			{
				return _StructureXMLDocument;
			}
			set
			{
                _StructureXMLDocument	= value;
			}
		}


		[Category(SettingsAppearance),
		DefaultValue(def_ShowLines),
		Description("Specifies whether the Nav renders lines for the tree.")]
		public bool ShowLines
		{
			get
			{
				return _ShowLines;
			}
			set
			{
				_ShowLines	= value;
			}
		}
		#endregion

		#region -= GalsaBex Rendering =-
		/// <summary>
		/// Any exception that escapes BuildOutput is recorded as ER:0013 with its message, and the
		/// message table is written instead of the tree.
		/// </summary>
		protected override void Render(HtmlTextWriter output)
		{
			string html="";
			try
			{
				html=BuildOutput();
			}
			catch (Exception ex)
			{
				myMessagesHeap.Add("ER:0013",ex.Message);
				html=RenderMessages();
			}
			output.Write(html);
		}
		#endregion

		#region -= ASP Code =-
		string BuildOutput()
		{
			string html="";
			// A constructor failure leaves ER:1004 behind. It has to be checked before
			// ClearCollection empties the collection for this render.
			if (myMessagesHeap.Exists("ER:1004"))
			{
				return RenderMessages();
			}
			myMessagesHeap.ClearCollection();
			// In the designer only an information message is shown, because the steps below depend
			// on HttpContext.Current.
			if (IsDesignMode())
			{
				myMessagesHeap.Add("INF:0001");
				return RenderMessages();
			}
	
			_ApplicationPath=System.Web.HttpContext.Current.Request.ApplicationPath;
			// The root application "/" becomes "" so that later "~" replacements do not produce a
			// double slash.
			if (_ApplicationPath=="/") {_ApplicationPath="";}

			// FindBinPath adds ER:0009 when it cannot locate the folder, which stops the render
			// here.
			FindBinPath();
			if(myMessagesHeap.Count>0)
				return RenderMessages();

			//START License------
			try
			{
				// The encoder gets two resource names, the license file name and a CRC of the
				// name-only product info, and returns the processing stylesheet text. That text is
				// spliced into the main template before parsing, and any failure ends with
				// ER:1002.
				myCharEncoder.ResourceFileDir=_BinPath;
				DataParserProcessing=myCharEncoder.GetTxtResource(
					"Processing.xsl",
					"ProcessingFree.xsl",
					LicenseFileName,
					ComputeCrc16(GetProductInfo(false))
					);
				DataParserMainTemplate=DataParserMainTemplate.Replace("$Processing$",DataParserProcessing);
				_DataParser.LoadXml(DataParserMainTemplate);
			}
			catch
			{
				myMessagesHeap.Add("ER:1002");
				return RenderMessages();
			}
			//END License------
			if (myMessagesHeap.Count<=0)
			{
				// UniqueID is needed to build the client key; an empty one stops the render with
				// ER:0012.
				NavID=this.UniqueID;
				if (NavID==null || NavID=="")
				{
					myMessagesHeap.Add("ER:0012");
					return RenderMessages();
				}
				if (BasePage==null)
				{
					myMessagesHeap.Add("ER:0014");
					return RenderMessages();
				}
				try
				{
					NavIDCRC=MakeClientKey(NavID);
				}
				catch
				{
					myMessagesHeap.Add("ER:1015");
					return RenderMessages();
				}
				
				// Image sizes are read before the fallback below, because with lines hidden the
				// line sizes must equal the open/close sizes just read.
				if (SkinFolderURL!="")
				{
					ReadOpenCloseImageSize();
				}
                
				if (SkinFolderURL!="" && ShowLines)
				{
					ReadLineImageSize();
				}
				if (ShowLines==false)
				{
					LineImgWidth=OpenCloseImgWidth;
					LineImgHeight=OpenCloseImgHeight;
				}

				// Posted hidden fields must be read before BuildNavMarkup, because ProcessItems
				// compares item ids against these lists.
				if (BasePage.IsPostBack)
				{
					ReadPostedState();
				}
				// The prefix is resolved before the style block, the init script and the
				// transform, since all three use it.
				CSSClassesPrefix=ResolveClassesPrefix(CSSClassesPrefix);
				
				try
				{
					// A failure while getting or registering the client script ends the render
					// with ER:1005.
					html=html+GetClientScriptOnce();
				}
				catch
				{
					myMessagesHeap.Add("ER:1005");
					return RenderMessages();
				}
				
				html=html+GetStyleBlock();
                    
				// The markup is built before the checks below so that any messages it records are
				// shown in its place.
				string navMarkup=BuildNavMarkup();
				if (myMessagesHeap.Count>0)
				{
					html+=RenderMessages();
				}
				else
				{
					// When the encoder reports encoded output, both source properties must keep
					// their default values; otherwise ER:0015 names the property that differs.
					if (myCharEncoder.IsCharEncoded)
					{
						if (ClientScriptSource!=ClientScriptSourceValues.GeneratedByComponent)
						{
							myMessagesHeap.Add("ER:0015","&quot;ClientScriptSource&quot;");
							return RenderMessages();
						}
						if (CSSSource!=CSSSourceValues.SkinFolder)
						{
							myMessagesHeap.Add("ER:0015","&quot;CSSSource&quot;");
							return RenderMessages();
						}
					}
					html+=navMarkup;
				}
				// The returned string is not used; the call is made for its effect of making the
				// page emit its postback script.
				if (this.AutoPostBack) this.Page.GetPostBackClientEvent(this, "");
			}
			// Only renders that get this far receive the header comment; the early returns above
			// give just the message table.
			html="\r\n"+BuildHeaderComment()+"\r\n"+html;
			return html;
		}//eom
		#endregion //ASP Code

		#region -= Private ASP Functions =-
		/// <summary>
		/// Page registration acts as a per-page flag. The first instance returns the script inline
		/// and registers only an HTML comment marker under REG_KEY_NV, so later instances on the
		/// same page return an empty string. If the check throws, registered stays false and the
		/// script is emitted.
		/// </summary>
		string GetClientScriptOnce()
		{
			string script="";
			string scriptKey="REG_KEY_NV";
			string scriptMarker="<!--REG_SCRIPT_NV-->";
			bool registered=false;
			try
			{
				registered=BasePage.IsClientScriptBlockRegistered(scriptKey);
			}
			catch{}
			if (registered==false)
			{
				script+=GetClientScript();
				try
				{
					BasePage.RegisterClientScriptBlock(scriptKey,scriptMarker);
				}
				catch{}
			}
			return script;
		}
    
		/// <summary>
		/// Order matters here: PrepareItems gives items their ids and state flags before the
		/// transform reads them. The hidden inputs then carry the lists that PrepareItems may have
		/// extended on a first request.
		/// </summary>
		string BuildNavMarkup()
		{
			string html="";

			LoadStructure();
			if (myMessagesHeap.Count>0)
			{
				return html;
			}
			PrepareItems();
			html+=BuildInitScript();
			// The names, n_, s_ or sn_ followed by the client key and _vs, match those that
			// ReadPostedState and GetSelectedItemID read. Values are HTML-encoded so posted quotes
			// cannot break the attribute.
			vs_OpenedNodes_hf=  "<input id=\"n_"+NavIDCRC+"_vs\" name=\"n_"+NavIDCRC+"_vs\" type=\"hidden\" value=\""+System.Web.HttpUtility.HtmlEncode(vs_OpenedNodes)+"\" />";
			vs_Scroll_hf	=	"<input id=\"s_"+NavIDCRC+"_vs\" name=\"s_"+NavIDCRC+"_vs\" type=\"hidden\" value=\""+System.Web.HttpUtility.HtmlEncode(vs_Scroll)+"\" />";
			vs_SelectedNodes_hf	=	"<input id=\"sn_"+NavIDCRC+"_vs\" name=\"sn_"+NavIDCRC+"_vs\" type=\"hidden\" value=\""+System.Web.HttpUtility.HtmlEncode(vs_SelectedNodes)+"\" />";
			html+=vs_OpenedNodes_hf;
			html+=vs_Scroll_hf;
			html+=vs_SelectedNodes_hf;
			html+=TransformStructure(ref _XmlData);
			return html;
		}


		/// <summary>
		/// Sources are tried in this order: an assigned StructureXMLDocument, then
		/// StructureFileURL, then the embedded DataDefault.xml. A supplied document with no child
		/// nodes gives ER:0002, an unreadable URL ER:0006, and text that does not parse ER:0001.
		/// </summary>
		void LoadStructure()
		{
			string structureXml="";
			if (StructureXMLDocument!=null)
			{
				_XmlData=StructureXMLDocument;
				if (_XmlData.HasChildNodes==false)
				{
					myMessagesHeap.Add("ER:0002");
					return;
				}
				return;
			}
			if (StructureFileURL!="")
			{
				try
				{
					structureXml=ReadUrl(StructureFileURL); 
				}
				catch
				{
					myMessagesHeap.Add("ER:0006",StructureFileURL);
					return;
				}
				CleanStructureXml(ref structureXml);
				try
				{
					_XmlData.LoadXml(structureXml);
				}
				catch
				{
					myMessagesHeap.Add("ER:0001",StructureFileURL);
				}
			}
			else
			{
                myResource.ResourceName = "DataDefault.xml"; 
				try
				{
					_XmlData.LoadXml(myResource.GetTxtResource());
				}
				catch
				{
					myMessagesHeap.Add("ER:1001");
				}
			}
		}//eom

        
		/// <summary>
		/// Removes comments, line breaks and tabs, then escapes ampersands. Step 2 folds a CR
		/// followed by any whitespace up to an LF, such as "\r\n   \r\n", into one CRLF, and step 3
		/// removes every CRLF, so lines are joined with nothing between them.
		/// </summary>
		void CleanStructureXml(ref string xml)
		{
			string text=xml.Trim();
			
			//1-
			string pattern="(<!--)([^>]|([^-]>))*-->";
			// A > inside the comment body is accepted only after a character other than -, so a
			// match cannot run past the first -->.
			text=Regex.Replace(text,pattern,"");
			//2-
			pattern="\r[\\s]*\n";
			text=Regex.Replace(text,pattern,"\r\n");
			//3-
			pattern="\r\n";
			text=Regex.Replace(text,pattern,"");
			//4-
			pattern="\t";
			text=Regex.Replace(text,pattern,"");

			//8-
			pattern="&";
			// A bare & becomes &amp;. An existing &amp; first becomes &amp;amp;, and the next step
			// turns it back into &amp;.
			text=Regex.Replace(text,pattern,"&amp;");

			//8-
			pattern="&amp;amp;";
			text=Regex.Replace(text,pattern,"&amp;");

			xml=text;
		}//eom

		/// <summary>
		/// The level maps are rebuilt on each render, and the root's children count as level 1. Any
		/// exception, such as a document without a root element, records ER:1003.
		/// </summary>
		private void PrepareItems()
		{
			try
			{
				iconWidthColl=new SortedList();
				iconHeightColl=new SortedList();
				XmlNodeList items=_XmlData.DocumentElement.ChildNodes;
				ProcessItems(items,1);
			}
			catch
			{
				myMessagesHeap.Add("ER:1003");
			}
		}//eom

		/// <summary>
		/// Running counter over item elements in document order. It advances for every item, even
		/// one with its own id, so a generated id reflects the item's position. With items A (no
		/// id), B (id="x") and C (no id), A gets "1" and C gets "3". The two lists hold the last
		/// iconWidth and iconHeight value seen at each level.
		/// </summary>
		int ItemID=1;
		SortedList	iconWidthColl=null; 
		SortedList	iconHeightColl=null;

		/// <summary>
		/// Recurses into every node that has children, not only item elements, so a wrapper element
		/// also adds a level.
		/// </summary>
		private void ProcessItems(XmlNodeList nodes,int level)
		{
			string id="";
			XmlAttribute attr;
			foreach(XmlNode node in nodes)
			{
				XmlNode itemNode=node;
				if (itemNode.Name=="item")
				{
					//VS Part	---------
					id="";
					attr=(XmlAttribute)itemNode.Attributes.GetNamedItem("id");
					if (attr==null)
					{
						attr=_XmlData.CreateAttribute("id");
						attr.Value=ItemID.ToString();
						itemNode.Attributes.Append(attr);
						id=ItemID.ToString();
					}
					else
					{
						id=attr.Value;
					}
					ItemID++;
					//1-
					attr=(XmlAttribute)itemNode.Attributes.GetNamedItem("opened");
                    // On a first request, items marked opened="true" in the XML are added to the
                    // opened list. On a postback with state enabled the posted list overrides the
                    // XML: listed items get opened="true" and the others have any existing flag
                    // blanked.
                    if ((!BasePage.IsPostBack) && (attr!=null)  && (attr.Value=="true"))
					{
						vs_OpenedNodes=vs_OpenedNodes+id+",";
					}
					if (BasePage.IsPostBack && EnableViewState)
					{
						if (vs_OpenedNodes.IndexOf(","+id+",")>-1)
						{
							if (attr==null)
							{
								attr=_XmlData.CreateAttribute("opened");
								attr.Value="true";
								itemNode.Attributes.Append(attr);
							}
							else
							{
								attr.Value="true";
							}
						}
						else
						{
							if (attr!=null) attr.Value="";
						}
					}
					//2-
					attr=(XmlAttribute)itemNode.Attributes.GetNamedItem("selected");
					// Selection follows the same rules, except that with state disabled the XML
					// flags are also added to the list on a postback.
					if (!BasePage.IsPostBack || !EnableViewState)
					{
						if(attr!=null && attr.Value=="true")
						{
							vs_SelectedNodes=vs_SelectedNodes+id+",";
						}
					}
					if (BasePage.IsPostBack && EnableViewState)
					{
						if (vs_SelectedNodes.IndexOf(","+id+",")>-1)
						{
							if (attr==null)
							{
								attr=_XmlData.CreateAttribute("selected");
								attr.Value="true";
								itemNode.Attributes.Append(attr);
							}
							else
							{
								attr.Value="true";
							}
						}
						else
						{
							if (attr!=null) attr.Value="";
						}
					}
					//Node Depth part
					InheritLevelAttribute("iconWidth",ref itemNode,ref iconWidthColl,ref level);
					InheritLevelAttribute("iconHeight",ref itemNode,ref iconHeightColl,ref level);
				}
				if(itemNode.HasChildNodes)
				{
					ProcessItems(itemNode.ChildNodes,level+1);
				}
			}//foreach
		}//eom

		//check for Node Depth
		void InheritLevelAttribute(string attributeName, ref XmlNode currentNode,ref SortedList Coll, ref int Level)
		{
			XmlAttribute attr=(XmlAttribute)currentNode.Attributes.GetNamedItem(attributeName);
			if (attr!=null)
			{
				if(Coll.ContainsKey(Level)==true)
				{
					Coll.SetByIndex(Coll.IndexOfKey(Level),attr.Value);
				}
				else
				{
					Coll.Add(Level,attr.Value);
				}
				return ;
			}
			// Setting Levelt to 0 ends the search once a value has been copied. With no stored
			// value at any level, the node is left unchanged.
			int Levelt=Level;
			while(Levelt>0)
			{
				if(Coll.ContainsKey(Levelt)==true)
				{
					attr=_XmlData.CreateAttribute(attributeName);
					attr.Value=Coll.GetByIndex(Coll.IndexOfKey(Levelt)).ToString();
					currentNode.Attributes.Append(attr);
					Levelt=0;
				}
				else
				{
					Levelt--;
				}
			}
			return;
		}


		/// <summary>
		/// Appends one element per setting to the root, each holding its value in a val attribute,
		/// so the stylesheet can read the settings next to the items. Booleans are written as
		/// "true" or "false". Any failure while building records ER:1008 and returns an empty
		/// string.
		/// </summary>
		string TransformStructure(ref XmlDocument XmlDoc)
		{
			string html=""; 
			try
			{
				XmlAttribute	attr;
				
				XmlNode			myRoot;
				myRoot=XmlDoc.DocumentElement;
				
				XmlElement el=XmlDoc.CreateElement("ID");
				attr=XmlDoc.CreateAttribute("val");
				attr.Value=NavID;
				el.Attributes.Append(attr);
				myRoot.AppendChild(el);

				el=XmlDoc.CreateElement("IDCRC");
				attr=XmlDoc.CreateAttribute("val");
				attr.Value=NavIDCRC;
				el.Attributes.Append(attr);
				myRoot.AppendChild(el);
				
				el=XmlDoc.CreateElement("ApplicationPath");
				attr=XmlDoc.CreateAttribute("val");
				attr.Value=_ApplicationPath;
				el.Attributes.Append(attr);
				myRoot.AppendChild(el);
				
				el=XmlDoc.CreateElement("SkinFolderURL");
				attr=XmlDoc.CreateAttribute("val");
				if (SkinFolderURL=="")
				{
					attr.Value="";
				}
				else
				{
					// "~" becomes the application path: "~/Skin_Nav/" gives "/shop/Skin_Nav/"
					// under "/shop" and "/Skin_Nav/" at the root.
					attr.Value=SkinFolderURL.Replace("~",_ApplicationPath);
				}
				el.Attributes.Append(attr);
				myRoot.AppendChild(el);
				
				el=XmlDoc.CreateElement("AutoPostBack");
				attr=XmlDoc.CreateAttribute("val");
				attr.Value=AutoPostBack.ToString().ToLower();
				el.Attributes.Append(attr);
				myRoot.AppendChild(el);

				if (ClientSideProcedureName!="")
				{
					el=XmlDoc.CreateElement("RunClientSideProcedure");
					attr=XmlDoc.CreateAttribute("val");
					attr.Value="true";
					el.Attributes.Append(attr);
					myRoot.AppendChild(el);
				}
            
				el=XmlDoc.CreateElement("ShowLines");
				attr=XmlDoc.CreateAttribute("val");
				attr.Value=ShowLines.ToString().ToLower();
				el.Attributes.Append(attr);
				myRoot.AppendChild(el);

				el=XmlDoc.CreateElement("OpenCloseImgWidth");
				attr=XmlDoc.CreateAttribute("val");
				attr.Value=OpenCloseImgWidth.ToString().ToLower();
				el.Attributes.Append(attr);
				myRoot.AppendChild(el);

				el=XmlDoc.CreateElement("OpenCloseImgHeight");
				attr=XmlDoc.CreateAttribute("val");
				attr.Value=OpenCloseImgHeight.ToString().ToLower();
				el.Attributes.Append(attr);
				myRoot.AppendChild(el);

				el=XmlDoc.CreateElement("LineImgWidth");
				attr=XmlDoc.CreateAttribute("val");
				attr.Value=LineImgWidth.ToString().ToLower();
				el.Attributes.Append(attr);
				myRoot.AppendChild(el);

				el=XmlDoc.CreateElement("LineImgHeight");
				attr=XmlDoc.CreateAttribute("val");
				attr.Value=LineImgHeight.ToString().ToLower();
				el.Attributes.Append(attr);
				myRoot.AppendChild(el);

				el=XmlDoc.CreateElement("CSSClassesPrefix");
				attr=XmlDoc.CreateAttribute("val");
				attr.Value=CSSClassesPrefix;
				el.Attributes.Append(attr);
				myRoot.AppendChild(el);
				
				html=ApplyTransform(XmlDoc,_DataParser);
				// Removes any XML declaration from the transform output so it is not written into
				// the page.
				html=Regex.Replace(html,"<\\?xml[^>]*>","");
			}
			catch
			{
				myMessagesHeap.Add("ER:1008");
			}
			return html;
		}

		/// <summary>
		/// Shows the product name and version above every collected message, in an inline-styled
		/// table that needs no skin CSS.
		/// </summary>
		string RenderMessages()
		{
			string html="";
			html=GetProductInfo(true);
			html+="<br/>";
			html+=myMessagesHeap.GetAll();
			html="<table cellspacing=\"2\" style=\"FONT-FAMILY:Tahoma,Verdana; FONT-SIZE:11px; background-color:#DDDDDD; border:solid 1px; border-left-color:#efefef; border-top-color:#efefef; border-right-color:gray; border-bottom-color:gray;\"><tr><td>"+html+"</td></tr></table>";
			return(html);
		}

		/// <summary>
		/// Reads the product attribute of the calling assembly and makes it bold. With Version set
		/// it adds "Major.Minor (Build)" in gray, for example 2.1 (305). Errors are swallowed,
		/// returning whatever was built so far.
		/// </summary>
		string GetProductInfo(bool Version)
		{
			string AssemblyProdName="";
			try
			{
				Assembly assembly=Assembly.GetCallingAssembly();

				AssemblyProductAttribute[] products=(AssemblyProductAttribute[])assembly.GetCustomAttributes(typeof(AssemblyProductAttribute),true);
				if (products!=null && products[0]!= null)
				{
					AssemblyProdName+="<b>"+products[0].Product+"</b> ";
				}

				if (Version)
				{
					AssemblyName name=assembly.GetName();
					AssemblyProdName+="<font color=\"Gray\">"+name.Version.Major+"."+name.Version.Minor+" ("+name.Version.Build+")</font>";
				}
			}
			catch
			{}
			return(AssemblyProdName);
		}


		private bool IsDesignMode()
		{
			bool designMode=false;
			// Without a Site, as at run time, the control is treated as not being in design mode.
			if (Site!=null)
			{
				designMode=Site.DesignMode;
			}
			return designMode;
		}

		/// <summary>
		/// First tries the folder of the assembly's code base, dropping the first six characters of
		/// that URI-style directory. If the result is no directory, it retries with a leading \\
		/// for network shares. Otherwise it walks up from the request's mapped folder, at most 100
		/// levels, looking for a bin folder that holds this assembly's dll. From C:\site\app it
		/// tests C:\site\app\bin, then C:\site\bin. A path with no backslash throws in Substring,
		/// and both failures add ER:0009.
		/// </summary>
		void FindBinPath()
		{
			string rs_path="";
			byte NumofLoop=0;
			string assemblyFileName="";
			try
			{
				
				rs_path=System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().CodeBase).Substring(6);
				if (System.IO.Directory.Exists(rs_path))
				{
					_BinPath=rs_path;
					return ;
				}
				rs_path="\\\\"+rs_path;
				if (System.IO.Directory.Exists(rs_path))
				{
					_BinPath=rs_path;
					return ;
				}
				rs_path=System.Web.HttpContext.Current.Request.MapPath(".");
				assemblyFileName=System.Reflection.Assembly.GetExecutingAssembly().GetName().Name+".dll";
				do
				{
					if (System.IO.Directory.Exists(rs_path+"\\bin") && System.IO.File.Exists(rs_path+"\\bin\\"+assemblyFileName))
					{
						_BinPath=rs_path+"\\bin";
						return ;
					}
					rs_path=rs_path.Substring(0,rs_path.LastIndexOf('\\'));
					NumofLoop++;
				} while (NumofLoop<100);
				myMessagesHeap.Add("ER:0009");
			}
			catch
			{	
				myMessagesHeap.Add("ER:0009");
			}
			return;
		}

		/// <summary>
		/// Keys that start with a digit get an "a" so they can start JavaScript names such as
		/// &lt;key&gt;L. CRC "1B2C" becomes "a1B2C", while "F0A1" is kept as is.
		/// </summary>
		string MakeClientKey(string NavID)
		{
			string key="";
			key=ComputeCrc16(NavID);
			if (Regex.IsMatch(key,"^[0-9]"))
			{
				key="a"+key;
			}
			return key;
		}
		/// <summary>
		/// Table-driven CRC-16 over the string's ASCII bytes, with polynomial 0x1021 and start
		/// value 0xFFFF; the table is rebuilt on every call. Results are uppercase hex without
		/// leading zeros, so 0x0A3F gives "A3F", and an empty string gives "FFFF".
		/// </summary>
		string ComputeCrc16(string String)
		{
			string CrCode;
			int i,j;
			ulong crc,flg;
			ulong[]  crc_table=new ulong[256];
			byte[] buffer=Encoding.ASCII.GetBytes(String);
			
			for (i=0; i<256; i++) 
			{
				crc = (ulong)i;
				crc <<= 8;
				for (j=0 ; j<8; j++) 
				{
					flg = crc & 0x8000;
					crc <<= 1;
					if (flg != 0) crc ^= 0x1021;
				}
				crc &= 0xffff;
				crc_table[i]=crc;
			}
			crc=0xffff;
			for (int c=0; c<buffer.Length; c++)
			{
				// Bits above 16 build up and are masked only after the loop. That is enough,
				// because the table index uses bits 8 to 15 alone.
				crc = (crc<<8) ^ (uint)crc_table[((crc>>8) ^ (uint)buffer[c]) & 0xff];
			}
			crc&=0xffff;
			CrCode=crc.ToString("X");
			return CrCode;
		}//eom


		string ReadUrl(string url)
		{
			string content="";
			System.IO.Stream stream=null;
			if (url.ToLower().IndexOf("http://")==0 || url.ToLower().IndexOf("https://")==0)
			{
				stream=OpenUrlStream(url);
				System.IO.StreamReader reader=new System.IO.StreamReader(stream);
				content=reader.ReadToEnd();
				reader.Close();
				return content;
			}
			content=ReadFile(System.Web.HttpContext.Current.Request.MapPath(url));
			return content;
		}

		/// <summary>
		/// The caller receives the response stream and is responsible for closing it.
		/// </summary>
		System.IO.Stream OpenUrlStream(string URL)
		{
			System.Net.WebRequest FileRequest;
			System.IO.Stream stream=null;
			FileRequest=System.Net.WebRequest.Create(URL);
			FileRequest.Timeout=URLOperationsTimeout;
			stream=FileRequest.GetResponse().GetResponseStream();
			
			return stream; 
		}

		/// <summary>
		/// A web address counts as present when a request succeeds within the timeout. For local
		/// paths a trailing slash selects a directory check, otherwise a file check: "./Skin/" must
		/// be a folder and "./Skin/a.css" a file.
		/// </summary>
		bool PathExists(string url)
		{
			string localPath="";
			if (url.ToLower().IndexOf("http://")==0 || url.ToLower().IndexOf("https://")==0)
			{
				try
				{
					System.Net.HttpWebRequest request;
					request=(System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);
					request.Timeout=URLOperationsTimeout;
					request.GetResponse().Close();
					
					return true;
				}
				catch
				{
					return false;
				}
			}
			localPath=System.Web.HttpContext.Current.Request.MapPath(url);
			if (url.LastIndexOf("/")!=url.Length-1 && System.IO.File.Exists(localPath))
			{
				return true;
			}
			if (url.LastIndexOf("/")==url.Length-1 && System.IO.Directory.Exists(localPath))
			{
				return true;
			}
			return false;
		}

        
        
		/// <summary>
		/// Loads the stylesheet document and writes the transform of data into a string. Any load
		/// or transform error records ER:1007 and returns an empty string.
		/// </summary>
		private string ApplyTransform(XmlDocument data, XmlDocument stylesheet)
		{
			string result="";
			//Creating an XslTransform object...
			XslTransform XslTran=new XslTransform();
			//Creating a transform context
			StringWriter tContext=new StringWriter();

			try
			{
				XslTran.Load(stylesheet,null,null);
				XslTran.Transform(data,null,tContext,null);
				result=tContext.ToString();
			}
			catch 
			{
				result="";
				myMessagesHeap.Add("ER:1007");
			}
			tContext.Close();
			return result;
		}

		/// <summary>
		/// Opens the file read-only while letting other processes read it too.
		/// </summary>
		private string ReadFile(string filePath)
		{
			string content="";
			System.IO.FileStream fileStream=new System.IO.FileStream(filePath,System.IO.FileMode.Open,System.IO.FileAccess.Read, System.IO.FileShare.Read);
			System.IO.StreamReader reader=new  System.IO.StreamReader(fileStream); 
			content=reader.ReadToEnd();
			reader.Close();
			fileStream.Close();
			return content;
		}

		/// <summary>
		/// With ExternalFile nothing is emitted. Otherwise the embedded Nav.js text is wrapped in a
		/// script tag.
		/// </summary>
		private string GetClientScript()
		{
			string script="";
			if (ClientScriptSource==ClientScriptSourceValues.ExternalFile)
			{
				return script;
			}
			myResource.ResourceName=_JSFile;
			script=script+myResource.GetTxtResource();
			WrapInScriptTag(ref script);
			return script;
		}

		/// <summary>
		/// The HTML comment markers inside the tag keep very old browsers from printing the script
		/// as text. The // keeps the closing marker out of the JavaScript.
		/// </summary>
		private void WrapInScriptTag(ref string String)
		{
			string head="\r\n<script type=\"text/javascript\">\r\n<!--\r\n";
			string tail="\r\n// -->\r\n</script>\r\n";
			String=head+String+tail;
		}
         
		

		/// <summary>
		/// Emits a per-instance JavaScript object whose members all carry the client key as a
		/// prefix, so several trees on one page do not clash. For key "a1B2C" it begins "var a1B2CL
		/// = new a1B2CLCn()". This works before the function is declared because function
		/// declarations are hoisted. Optional flags are written only when they are on or set.
		/// </summary>
		private string BuildInitScript()
		{
			StringBuilder script=new StringBuilder();
			script.Append("var "+NavIDCRC+"L = new "+NavIDCRC+"LCn()\r\n");
			script.Append("function "+NavIDCRC+"LCn()\r\n");
			script.Append("{\r\n");
			script.Append("this."+NavIDCRC+"uid='"+NavID+"';\r\n");
			if (this.AutoPostBack)
			{
				script.Append("this."+NavIDCRC+"apb=true;\r\n");
			}
			if (EnableViewState)
			{
				script.Append("this."+NavIDCRC+"evs=true;\r\n");
			}
			if (this.ClientSideProcedureName!="")
			{
				script.Append("this."+NavIDCRC+"csp='"+ClientSideProcedureName+"';\r\n");
			}
			if (this.ExpandSinglePath)
			{
				script.Append("this."+NavIDCRC+"esp=true;\r\n");
			}
			script.Append("this."+NavIDCRC+"ccp='"+CSSClassesPrefix+"';\r\n");
			script.Append("nv.i('"+NavIDCRC+"',0);\r\n");
			script.Append("}\r\n");
			string result=script.ToString();
			WrapInScriptTag(ref result);
			return result;
		}



		/// <summary>
		/// With the Page source nothing is emitted. With SkinFolder it reads the embedded default
		/// CSS when no folder is set, or CSSStyle.CSS from the folder. A read error adds ER:1014 or
		/// ER:0005 and returns the empty text unwrapped, while cleaning or prefixing errors add
		/// ER:1006 and still wrap the text.
		/// </summary>
		private string GetStyleBlock()
		{
			string css="";
			if (CSSSource!=CSSSourceValues.Page)
			{
				if (CSSSource==CSSSourceValues.SkinFolder)
				{
					if (SkinFolderURL=="")
					{
						try
						{
							myResource.ResourceName=_DefaultCSSFileName;
							css=myResource.GetTxtResource();
						}
						catch
						{
							myMessagesHeap.Add("ER:1014");
							return css;
						}
					}
					if (SkinFolderURL!="")
					{
						string cssUrl=SkinFolderURL+"CSSStyle.CSS";
						try
						{
							css=ReadUrl(cssUrl);
						}
						catch
						{
							myMessagesHeap.Add("ER:0005",cssUrl);
							return css;
						}
					}
							
				}
				try
				{
					CleanCss(ref css);
					PrefixCssClasses(ref css);
				}
				catch
				{
					myMessagesHeap.Add("ER:1006");
				}
				WrapInStyleTag(ref css);
			}
			return css;
		}
	
		/// <summary>
		/// Normalises whitespace so each line starts at column zero, then inserts the prefix after
		/// a dot that begins a line. With prefix "a1B2C", "\r\n.item {" becomes "\r\n.a1B2Citem {".
		/// Only class selectors that follow a line break are changed.
		/// </summary>
		private void PrefixCssClasses(ref string css)
		{
			string text=css;
			text=Regex.Replace(text,"(/\\*)([^/]|([^\\*]/))*\\*/","",RegexOptions.IgnoreCase);
			text=Regex.Replace(text,"\r[\\s]*\n","\r\n",RegexOptions.IgnoreCase);
			text=Regex.Replace(text,"\t"," ",RegexOptions.IgnoreCase);
            text=Regex.Replace(text,"(\r\n[ ]*)","\r\n",RegexOptions.IgnoreCase);
			if (CSSClassesPrefix!="")
			{
				text=Regex.Replace(text,"\\r\\n\\.","\r\n."+CSSClassesPrefix,RegexOptions.IgnoreCase);
			}
			css=text;
		}
		
        
		private void CleanCss(ref string css)
		{
			string text=css;
			string pattern="(/\\*)([^/]|([^\\*]/))*\\*/";
			text=Regex.Replace(text,pattern,"");
			pattern="\r[\\s]*\n";
			text=Regex.Replace(text,pattern,"\r\n");
			pattern="\t";
			text=Regex.Replace(text,pattern,"");
			pattern="~"; 
			text=Regex.Replace(text,pattern,_ApplicationPath);
			css=text;
		}

		private void WrapInStyleTag(ref string String)
		{
			string head="\r\n<style type=\"text/css\">\r\n";
			string tail="\r\n</style>\r\n";
			String=head+String+tail;
		}

		/// <summary>
		/// With a skin folder and no prefix given, a prefix is derived from the folder URL's hash
		/// code through MakeClientKey, so different skin folders get distinct class names. The
		/// embedded default skin always gets no prefix. A prefix that starts with a digit gets an
		/// "s", so "2col" becomes "s2col".
		/// </summary>
		private string ResolveClassesPrefix(string CSSClassesPrefix)
		{
			if (CSSClassesPrefix==null)
			{
				CSSClassesPrefix="";
			}
			if (CSSSource==CSSSourceValues.SkinFolder && SkinFolderURL!="" && CSSClassesPrefix=="")
			{
				CSSClassesPrefix=MakeClientKey(SkinFolderURL.GetHashCode().ToString());
			}
			if (CSSSource==CSSSourceValues.SkinFolder && SkinFolderURL=="")
			{
				CSSClassesPrefix="";
			}
			if (CSSClassesPrefix!="" && Regex.IsMatch(CSSClassesPrefix,"^[0-9]"))
			{
				CSSClassesPrefix="s"+CSSClassesPrefix;
			}
			return CSSClassesPrefix;
		}

		/// <summary>
		/// Reads the three hidden inputs that BuildNavMarkup writes. A missing value keeps the
		/// current one, and an empty one restores the default.
		/// </summary>
		private void ReadPostedState()
		{
			Object openedValue=null;
			string defaultOpened="," ;
			Object scrollValue=null;
			string defaultScroll="0,0";
			Object selectedValue=null; 
			string defaultSelected=","; 

			openedValue=System.Web.HttpContext.Current.Request["n_"+NavIDCRC+"_vs"];
			if (openedValue!=null){vs_OpenedNodes=openedValue.ToString();}
			if (vs_OpenedNodes==""){vs_OpenedNodes=defaultOpened;}
			
			scrollValue=System.Web.HttpContext.Current.Request["s_"+NavIDCRC+"_vs"];
			if (scrollValue!=null){vs_Scroll=scrollValue.ToString();}
			if (vs_Scroll==""){vs_Scroll=defaultScroll;}

			selectedValue=System.Web.HttpContext.Current.Request["sn_"+NavIDCRC+"_vs"];
			if (selectedValue!=null){vs_SelectedNodes=selectedValue.ToString();}
			if (vs_SelectedNodes==""){vs_SelectedNodes=defaultSelected;}
		}

	
		/// <summary>
		/// Measures mOpen.gif in the skin folder, fetched over HTTP(S) or opened from the mapped
		/// local path. Any failure, including a missing file, falls back to the 18 by 18 defaults.
		/// </summary>
		private void ReadOpenCloseImageSize()
		{
			string imageUrl="";
			System.Drawing.Image img=null;
			System.IO.Stream stream=null;
			try
			{
				imageUrl=SkinFolderURL+"mOpen.gif";
				if (imageUrl.ToLower().IndexOf("http://")==0 || imageUrl.ToLower().IndexOf("https://")==0)
				{
					stream=OpenUrlStream(imageUrl);
					img=System.Drawing.Image.FromStream(stream);
					stream.Close();
				}
				else
				{
					stream=
						new System.IO.FileStream(
							System.Web.HttpContext.Current.Request.MapPath(imageUrl),
							System.IO.FileMode.Open,
							System.IO.FileAccess.Read, 
							System.IO.FileShare.Read
							);
					img=System.Drawing.Image.FromStream(stream);
					stream.Close();
				}
				OpenCloseImgWidth=int.Parse(img.Width.ToString());
				OpenCloseImgHeight=int.Parse(img.Height.ToString());
				img.Dispose();
			}
			catch
			{
				OpenCloseImgWidth=def_OpenCloseImgWidth;
				OpenCloseImgHeight=def_OpenCloseImgHeight;
			}
		}//eom


		/// <summary>
		/// Works like ReadOpenCloseImageSize, but for mLn.gif and the line sizes.
		/// </summary>
		private void ReadLineImageSize()
		{
			string imageUrl="";
			System.Drawing.Image img=null;
			System.IO.Stream stream=null;
			try
			{
				imageUrl=SkinFolderURL+"mLn.gif";
				if (imageUrl.ToLower().IndexOf("http://")==0 || imageUrl.ToLower().IndexOf("https://")==0)
				{
					stream=OpenUrlStream(imageUrl);
					img=System.Drawing.Image.FromStream(stream);
					stream.Close();
				}
				else
				{
					stream=
						new System.IO.FileStream(
							System.Web.HttpContext.Current.Request.MapPath(imageUrl),
							System.IO.FileMode.Open,
							System.IO.FileAccess.Read, 
							System.IO.FileShare.Read
							);
					img=System.Drawing.Image.FromStream(stream);
					stream.Close();
				}
				LineImgWidth=int.Parse(img.Width.ToString());
				LineImgHeight=int.Parse(img.Height.ToString());
				img.Dispose();
			}
			catch
			{
				LineImgWidth=def_LineImgWidth;
				LineImgHeight=def_LineImgHeight;
			}
		}//eom


		private string BuildHeaderComment()
		{
			string notes="";
			try
			{
				//1-
				notes=GetProductInfo(true)+"\r\n";
				notes=Regex.Replace(notes,"<[^>]*>","",RegexOptions.IgnoreCase);
				//2-
				notes=notes+"Copyright 2003-"+System.DateTime.Now.Year+" SyleTo. All rights reserved.\r\n";
				//3-
				notes+="http://www.navcomponent.example\r\n";
				//4-
				notes+="Status: 000000";
				notes+=myCharEncoder.Status;
				
				notes+="\r\n";
				
				notes="\r\n<!--\r\n"+notes+"-->\r\n";
			}
			catch
			{}
			return notes;
		}
        
		#endregion //Private ASP Functions

		#region -= Public Functions =-
		/// <summary>
		/// SkinFolder takes the CSS from the skin folder or the embedded default; Page leaves the
		/// CSS to the page.
		/// </summary>
		public enum         CSSSourceValues
		{
			SkinFolder,
			Page
		} 
   
		public enum			ClientScriptSourceValues
		{
			GeneratedByComponent,
			ExternalFile
		}
 
		/// <summary>
		/// Reads the posted selected list straight from the request, so it works before Render, for
		/// example in an OnItemClick handler. A single selection ",5," splits into "", "5", "" and
		/// returns "5". No selection, several selections, disabled state or a missing field all
		/// return "".
		/// </summary>
		public string GetSelectedItemID()
		{
			string selectedId="";
			string clientKey="";
			Object value=null;
			try
			{
				clientKey=MakeClientKey(this.UniqueID);
				value=System.Web.HttpContext.Current.Request["sn_"+clientKey+"_vs"];
				if (value!=null)
				{
					selectedId=value.ToString();
					string[] parts=selectedId.Split(',');
					for (int i=0; i<parts.Length; i++)
					{
						if (this.EnableViewState && parts.Length==3 && parts[i]!="" && parts[i]!=null)
						{
							selectedId=parts[i];
							break;
						}
						selectedId="";
					}
				}
			}
			catch
			{}
			return selectedId;
		}
		#endregion //Public Functions
	} //endclass
}
