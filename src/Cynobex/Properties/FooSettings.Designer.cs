namespace Cynobex.Properties
{
	using System.Media;
	using System.Drawing;
	using System.Diagnostics;
	using System.Configuration;
	using System.CodeDom.Compiler;
	using System.Collections.Specialized;

	[System.CodeDom.Compiler.GeneratedCodeAttribute("ICSharpCode.SettingsEditor.SettingsCodeGeneratorTool", "4.4.2.9749")]
	internal sealed partial class FooSettings : System.Configuration.ApplicationSettingsBase
	{

		private static FooSettings defaultInstance = ((FooSettings)(SettingsBase.Synchronized(new FooSettings())));
		
		public static FooSettings Default
		{
			get
			{
				return defaultInstance;
			}
		}

		[UserScopedSettingAttribute()]
		[DebuggerNonUserCodeAttribute()]
		[DefaultSettingValueAttribute("1.0.0.0")]
		public string FooVersion
		{
			get
			{
				return ((string)(this["FooVersion"]));
			}
			set
			{
				this["FooVersion"] = value;
			}
		}

		[UserScopedSettingAttribute()]
		[DebuggerNonUserCodeAttribute()]
		[DefaultSettingValueAttribute("")]
		public string ProKey
		{
			get
			{
				return ((string)(this["ProKey"]));
			}
			set
			{
				this["ProKey"] = value;
			}
		}

		[UserScopedSettingAttribute()]
		[DebuggerNonUserCodeAttribute()]
		[DefaultSettingValueAttribute("False")]
		public bool ConvertLineEnding
		{
			get
			{
				return ((bool)(this["ConvertLineEnding"]));
			}
			set
			{
				this["ConvertLineEnding"] = value;
			}
		}

		
		[UserScopedSettingAttribute()]
		[DebuggerNonUserCodeAttribute()]
		[DefaultSettingValueAttribute("False")]
		public bool AddTimestampOnArchiveExport {
			get {
				return ((bool)(this["AddTimestampOnArchiveExport"]));
			}
			set {
				this["AddTimestampOnArchiveExport"] = value;
			}
		}

		[UserScopedSettingAttribute()]
		[DebuggerNonUserCodeAttribute()]
		[DefaultSettingValueAttribute("True")]
		public bool UseHighlighter
		{
			get
			{
				return ((bool)(this["UseHighlighter"]));
			}
			set
			{
				this["UseHighlighter"] = value;
			}
		}

		[UserScopedSettingAttribute()]
		[DebuggerNonUserCodeAttribute()]
		[DefaultSettingValueAttribute("Spaces to tabs")]
		public string ConvertTabsSpaces
		{
			get
			{
				return ((string)(this["ConvertTabsSpaces"]));
			}
			set
			{
				this["ConvertTabsSpaces"] = value;
			}
		}

		[UserScopedSettingAttribute()]
		[DebuggerNonUserCodeAttribute()]
		[DefaultSettingValueAttribute("False")]
		public bool OpenBlankFile
		{
			get
			{
				return ((bool)(this["OpenBlankFile"]));
			}
			set
			{
				this["OpenBlankFile"] = value;
			}
		}

		[UserScopedSettingAttribute()]
		[DebuggerNonUserCodeAttribute()]
		[DefaultSettingValueAttribute("True")]
		public bool ShowStartPage
		{
			get
			{
				return ((bool)(this["ShowStartPage"]));
			}
			set
			{
				this["ShowStartPage"] = value;
			}
		}

		[UserScopedSettingAttribute()]
		[DebuggerNonUserCodeAttribute()]
		[DefaultSettingValueAttribute("True")]
		public bool ShowRevisionMarks {
			get {
				return ((bool)(this["ShowRevisionMarks"]));
			}
			set {
				this["ShowRevisionMarks"] = value;
			}
		}

		[UserScopedSettingAttribute()]
		[DebuggerNonUserCodeAttribute()]
		[DefaultSettingValueAttribute("120")]
		public string UiTabWidth {
			get {
				return ((string)(this["UiTabWidth"]));
			}
			set {
				this["UiTabWidth"] = value;
			}
		}

		[UserScopedSettingAttribute()]
		[DebuggerNonUserCodeAttribute()]
		[DefaultSettingValueAttribute("15")]
		public string PanelSize {
			get {
				return ((string)(this["PanelSize"]));
			}
			set {
				this["PanelSize"] = value;
			}
		}

		[UserScopedSettingAttribute()]
		[DebuggerNonUserCodeAttribute()]
		[DefaultSettingValueAttribute("True")]
		public bool ShowSplashScreen
		{
			get
			{
				return ((bool)(this["ShowSplashScreen"]));
			}
			set
			{
				this["ShowSplashScreen"] = value;
			}
		}

		[UserScopedSettingAttribute()]
		[DebuggerNonUserCodeAttribute()]
		[DefaultSettingValueAttribute("UTF8")]
		public string DefaultEncoding
		{
			get
			{
				return ((string)(this["DefaultEncoding"]));
			}
			set
			{
				this["DefaultEncoding"] = value;
			}
		}

		[UserScopedSettingAttribute()]
		[DebuggerNonUserCodeAttribute()]
		[DefaultSettingValueAttribute("DOS")]
		public string DefaultLineEnding
		{
			get
			{
				return ((string)(this["DefaultLineEnding"]));
			}
			set
			{
				this["DefaultLineEnding"] = value;
			}
		}

		[UserScopedSettingAttribute()]
		[DebuggerNonUserCodeAttribute()]
		[DefaultSettingValueAttribute("False")]
		public bool DockOutlineForm
		{
			get
			{
				return ((bool)(this["DockOutlineForm"]));
			}
			set
			{
				this["DockOutlineForm"] = value;
			}
		}

		[UserScopedSettingAttribute()]
		[DebuggerNonUserCodeAttribute()]
		[DefaultSettingValueAttribute("False")]
		public bool DockProjectForm
		{
			get
			{
				return ((bool)(this["DockProjectForm"]));
			}
			set
			{
				this["DockProjectForm"] = value;
			}
		}

		[UserScopedSettingAttribute()]
		[DebuggerNonUserCodeAttribute()]
		[DefaultSettingValueAttribute("https://elrefen.example/cynobex#download")]
		public string DownloadUrl
		{
			get
			{
				return ((string)(this["DownloadUrl"]));
			}
			set
			{
				this["DownloadUrl"] = value;
			}
		}

		[UserScopedSettingAttribute()]
		[DebuggerNonUserCodeAttribute()]
		[DefaultSettingValueAttribute("")]
		public Font EditorFont
		{
			get
			{
				return ((Font)(this["EditorFont"]));
			}
			set
			{
				this["EditorFont"] = value;
			}
		}

		[UserScopedSettingAttribute()]
		[DebuggerNonUserCodeAttribute()]
		[DefaultSettingValueAttribute("")]
		public StringCollection Extensions
		{
			get
			{
				return ((StringCollection)(this["Extensions"]));
			}
			set
			{
				this["Extensions"] = value;
			}
		}

		[UserScopedSettingAttribute()]
		[DebuggerNonUserCodeAttribute()]
		[DefaultSettingValueAttribute("")]
		public string FileCompareTool
		{
			get
			{
				return ((string)(this["FileCompareTool"]));
			}
			set
			{
				this["FileCompareTool"] = value;
			}
		}

		[UserScopedSettingAttribute()]
		[DebuggerNonUserCodeAttribute()]
		[DefaultSettingValueAttribute("True")]
		public bool FirstRun
		{
			get
			{
				return ((bool)(this["FirstRun"]));
			}
			set
			{
				this["FirstRun"] = value;
			}
		}

		[UserScopedSettingAttribute()]
		[DebuggerNonUserCodeAttribute()]
		[DefaultSettingValueAttribute("False")]
		public bool ProjectSingleClick
		{
			get
			{
				return ((bool)(this["ProjectSingleClick"]));
			}
			set
			{
				this["ProjectSingleClick"] = value;
			}
		}

		[UserScopedSettingAttribute()]
		[DebuggerNonUserCodeAttribute()]
		[DefaultSettingValueAttribute("False")]
		public bool CloseButtonTabs
		{
			get
			{
				return ((bool)(this["CloseButtonTabs"]));
			}
			set
			{
				this["CloseButtonTabs"] = value;
			}
		}

		[UserScopedSettingAttribute()]
		[DebuggerNonUserCodeAttribute()]
		[DefaultSettingValueAttribute("")]
		public string Foo
		{
			get
			{
				return ((string)(this["Foo"]));
			}
			set
			{
				this["Foo"] = value;
			}
		}

		[UserScopedSettingAttribute()]
		[DebuggerNonUserCodeAttribute()]
		[DefaultSettingValueAttribute("https://www.elrefen.example/cynobex")]
		public string CynobexUrl
		{
			get
			{
				return ((string)(this["CynobexUrl"]));
			}
			set
			{
				this["CynobexUrl"] = value;
			}
		}

		[UserScopedSettingAttribute()]
		[DebuggerNonUserCodeAttribute()]
		[DefaultSettingValueAttribute("False")]
		public bool HighlightActiveLine
		{
			get
			{
				return ((bool)(this["HighlightActiveLine"]));
			}
			set
			{
				this["HighlightActiveLine"] = value;
			}
		}

		[UserScopedSettingAttribute()]
		[DebuggerNonUserCodeAttribute()]
		[DefaultSettingValueAttribute("False")]
		public bool MatchBrackets
		{
			get
			{
				return ((bool)(this["MatchBrackets"]));
			}
			set
			{
				this["MatchBrackets"] = value;
			}
		}

		[UserScopedSettingAttribute()]
		[DebuggerNonUserCodeAttribute()]
		[DefaultSettingValueAttribute("")]
		public string NewFileExt
		{
			get
			{
				return ((string)(this["NewFileExt"]));
			}
			set
			{
				this["NewFileExt"] = value;
			}
		}

		[UserScopedSettingAttribute()]
		[DebuggerNonUserCodeAttribute()]
		[DefaultSettingValueAttribute("")]
		public string PhpPath
		{
			get
			{
				return ((string)(this["PhpPath"]));
			}
			set
			{
				this["PhpPath"] = value;
			}
		}

		[UserScopedSettingAttribute()]
		[DebuggerNonUserCodeAttribute()]
		[DefaultSettingValueAttribute("True")]
		public bool ProxyBypassLocal
		{
			get
			{
				return ((bool)(this["ProxyBypassLocal"]));
			}
			set
			{
				this["ProxyBypassLocal"] = value;
			}
		}

		[UserScopedSettingAttribute()]
		[DebuggerNonUserCodeAttribute()]
		[DefaultSettingValueAttribute("Last Row")]
		public string IndentionType
		{
			get
			{
				return ((string)(this["IndentionType"]));
			}
			set
			{
				this["IndentionType"] = value;
			}
		}

		[UserScopedSettingAttribute()]
		[DebuggerNonUserCodeAttribute()]
		[DefaultSettingValueAttribute("")]
		public bool ShowTemplateCategory {
			get {
				return ((bool)(this["ShowTemplateCategory"]));
			}
			set {
				this["ShowTemplateCategory"] = value;
			}
		}

		[UserScopedSettingAttribute()]
		[DebuggerNonUserCodeAttribute()]
		[DefaultSettingValueAttribute("")]
		public string ProxyHost
		{
			get
			{
				return ((string)(this["ProxyHost"]));
			}
			set
			{
				this["ProxyHost"] = value;
			}
		}

		[UserScopedSettingAttribute()]
		[DebuggerNonUserCodeAttribute()]
		[DefaultSettingValueAttribute("")]
		public string ProxyPassword
		{
			get
			{
				return ((string)(this["ProxyPassword"]));
			}
			set
			{
				this["ProxyPassword"] = value;
			}
		}

		[UserScopedSettingAttribute()]
		[DebuggerNonUserCodeAttribute()]
		[DefaultSettingValueAttribute("80")]
		public int ProxyPort
		{
			get
			{
				return ((int)(this["ProxyPort"]));
			}
			set
			{
				this["ProxyPort"] = value;
			}
		}

		[UserScopedSettingAttribute()]
		[DebuggerNonUserCodeAttribute()]
		[DefaultSettingValueAttribute("50")]
		public int HighlighterMaxSize
		{
			get
			{
				return ((int)(this["HighlighterMaxSize"]));
			}
			set
			{
				this["HighlighterMaxSize"] = value;
			}
		}

		[UserScopedSettingAttribute()]
		[DebuggerNonUserCodeAttribute()]
		[DefaultSettingValueAttribute("")]
		public string ProxyUser
		{
			get
			{
				return ((string)(this["ProxyUser"]));
			}
			set
			{
				this["ProxyUser"] = value;
			}
		}

		[UserScopedSettingAttribute()]
		[DebuggerNonUserCodeAttribute()]
		[DefaultSettingValueAttribute("")]
		public string SevenZipPath
		{
			get
			{
				return ((string)(this["SevenZipPath"]));
			}
			set
			{
				this["SevenZipPath"] = value;
			}
		}

		[UserScopedSettingAttribute()]
		[DebuggerNonUserCodeAttribute()]
		[DefaultSettingValueAttribute("False")]
		public bool ShowDocumentTabs
		{
			get
			{
				return ((bool)(this["ShowDocumentTabs"]));
			}
			set
			{
				this["ShowDocumentTabs"] = value;
			}
		}

		[UserScopedSettingAttribute()]
		[DebuggerNonUserCodeAttribute()]
		[DefaultSettingValueAttribute("True")]
		public bool ShowLineNumbers
		{
			get
			{
				return ((bool)(this["ShowLineNumbers"]));
			}
			set
			{
				this["ShowLineNumbers"] = value;
			}
		}

		[UserScopedSettingAttribute()]
		[DebuggerNonUserCodeAttribute()]
		[DefaultSettingValueAttribute("True")]
		public bool ShowOutline
		{
			get
			{
				return ((bool)(this["ShowOutline"]));
			}
			set
			{
				this["ShowOutline"] = value;
			}
		}

		[UserScopedSettingAttribute()]
		[DebuggerNonUserCodeAttribute()]
		[DefaultSettingValueAttribute("True")]
		public bool ShowTabGuidelines
		{
			get
			{
				return ((bool)(this["ShowTabGuidelines"]));
			}
			set
			{
				this["ShowTabGuidelines"] = value;
			}
		}

		[UserScopedSettingAttribute()]
		[DebuggerNonUserCodeAttribute()]
		[DefaultSettingValueAttribute("False")]
		public bool SmoothScrolling
		{
			get
			{
				return ((bool)(this["SmoothScrolling"]));
			}
			set
			{
				this["SmoothScrolling"] = value;
			}
		}

		[UserScopedSettingAttribute()]
		[DebuggerNonUserCodeAttribute()]
		[DefaultSettingValueAttribute("False")]
		public bool SplitView
		{
			get
			{
				return ((bool)(this["SplitView"]));
			}
			set
			{
				this["SplitView"] = value;
			}
		}

		[UserScopedSettingAttribute()]
		[DebuggerNonUserCodeAttribute()]
		[DefaultSettingValueAttribute("False")]
		public bool StartMaximized
		{
			get
			{
				return ((bool)(this["StartMaximized"]));
			}
			set
			{
				this["StartMaximized"] = value;
			}
		}

		[UserScopedSettingAttribute()]
		[DebuggerNonUserCodeAttribute()]
		[DefaultSettingValueAttribute("4")]
		public int TabSize
		{
			get
			{
				return ((int)(this["TabSize"]));
			}
			set
			{
				this["TabSize"] = value;
			}
		}

		[UserScopedSettingAttribute()]
		[DebuggerNonUserCodeAttribute()]
		[DefaultSettingValueAttribute("False")]
		public bool TabsToSpacesType
		{
			get
			{
				return ((bool)(this["TabsToSpacesType"]));
			}
			set
			{
				this["TabsToSpacesType"] = value;
			}
		}

		[UserScopedSettingAttribute()]
		[DebuggerNonUserCodeAttribute()]
		[DefaultSettingValueAttribute("https://www.elrefen.example/cynobex-version")]
		public string UpdateUrl
		{
			get
			{
				return ((string)(this["UpdateUrl"]));
			}
			set
			{
				this["UpdateUrl"] = value;
			}
		}

		[UserScopedSettingAttribute()]
		[DebuggerNonUserCodeAttribute()]
		[DefaultSettingValueAttribute("False")]
		public bool UseWebProxy
		{
			get
			{
				return ((bool)(this["UseWebProxy"]));
			}
			set
			{
				this["UseWebProxy"] = value;
			}
		}

		[UserScopedSettingAttribute()]
		[DebuggerNonUserCodeAttribute()]
		[DefaultSettingValueAttribute("False")]
		public bool VirtualTabs
		{
			get
			{
				return ((bool)(this["VirtualTabs"]));
			}
			set
			{
				this["VirtualTabs"] = value;
			}
		}

		[UserScopedSettingAttribute()]
		[DebuggerNonUserCodeAttribute()]
		[DefaultSettingValueAttribute("https://bing.com")]
		public string WebBrowserHome
		{
			get
			{
				return ((string)(this["WebBrowserHome"]));
			}
			set
			{
				this["WebBrowserHome"] = value;
			}
		}

		[UserScopedSettingAttribute()]
		[DebuggerNonUserCodeAttribute()]
		[DefaultSettingValueAttribute("")]
		public string WinScpPath
		{
			get
			{
				return ((string)(this["WinScpPath"]));
			}
			set
			{
				this["WinScpPath"] = value;
			}
		}

		[UserScopedSettingAttribute()]
		[DebuggerNonUserCodeAttribute()]
		[DefaultSettingValueAttribute("False")]
		public bool WordWrap
		{
			get
			{
				return ((bool)(this["WordWrap"]));
			}
			set
			{
				this["WordWrap"] = value;
			}
		}

		[UserScopedSettingAttribute()]
		[DebuggerNonUserCodeAttribute()]
		[DefaultSettingValueAttribute("7z")]
		public string ZipFormat
		{
			get
			{
				return ((string)(this["ZipFormat"]));
			}
			set
			{
				this["ZipFormat"] = value;
			}
		}

		[UserScopedSettingAttribute()]
		[DebuggerNonUserCodeAttribute()]
		[DefaultSettingValueAttribute("localhost")]
		public string WebServerHost
		{
			get
			{
				return ((string)(this["WebServerHost"]));
			}
			set
			{
				this["WebServerHost"] = value;
			}
		}

		[UserScopedSettingAttribute()]
		[DebuggerNonUserCodeAttribute()]
		[DefaultSettingValueAttribute("80")]
		public int WebServerPort
		{
			get
			{
				return ((int)(this["WebServerPort"]));
			}
			set
			{
				this["WebServerPort"] = value;
			}
		}
	}
}
