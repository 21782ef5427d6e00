namespace Common.Res
{
  public partial class CommonResources
  {
    public static string SupportedContentType_TextPlain
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("SupportedContentType_TextPlain", resourceCulture);
      }
    }
    public static string SupportedContentType_TextXml
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("SupportedContentType_TextXml", resourceCulture);
      }
    }
    public static string SupportedContentType_Word
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("SupportedContentType_Word", resourceCulture);
      }
    }
    public static string SystemInfo_AvailablePhysicalMemory
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("SystemInfo_AvailablePhysicalMemory", resourceCulture);
      }
    }
    public static string SystemInfo_AvailableVirtualMemory
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("SystemInfo_AvailableVirtualMemory", resourceCulture);
      }
    }
    public static string SystemInfo_DotNetVersion
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("SystemInfo_DotNetVersion", resourceCulture);
      }
    }
    public static string SystemInfo_OsFullName
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("SystemInfo_OsFullName", resourceCulture);
      }
    }
    public static string SystemInfo_OsServicePack
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("SystemInfo_OsServicePack", resourceCulture);
      }
    }
    public static string SystemInfo_OsVersion
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("SystemInfo_OsVersion", resourceCulture);
      }
    }
    public static string SystemInfo_ProcessorCount
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("SystemInfo_ProcessorCount", resourceCulture);
      }
    }
    public static string SystemInfo_TotalPhysicalMemory
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("SystemInfo_TotalPhysicalMemory", resourceCulture);
      }
    }
    public static string SystemInfo_TotalVirtualMemory
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("SystemInfo_TotalVirtualMemory", resourceCulture);
      }
    }
    public static string SystemInfo_WorkingSet
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("SystemInfo_WorkingSet", resourceCulture);
      }
    }
    public static string TargetKeyword_Keyword
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("TargetKeyword_Keyword", resourceCulture);
      }
    }
    public static string TaskWorkerAction_Export
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("TaskWorkerAction_Export", resourceCulture);
      }
    }
    public static string TaskWorkerAction_Import
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("TaskWorkerAction_Import", resourceCulture);
      }
    }
    public static string TextArea_Text_NoResultsFound
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("TextArea_Text_NoResultsFound", resourceCulture);
      }
    }
    public static string TextFilterControl_Text_CaseSensitivity
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("TextFilterControl_Text_CaseSensitivity", resourceCulture);
      }
    }
    public static string TextFilterMode_Contains
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("TextFilterMode_Contains", resourceCulture);
      }
    }
    public static string TextFilterMode_EndsWith
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("TextFilterMode_EndsWith", resourceCulture);
      }
    }
    public static string TextFilterMode_Equals
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("TextFilterMode_Equals", resourceCulture);
      }
    }
    public static string TextFilterMode_StartsWith
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("TextFilterMode_StartsWith", resourceCulture);
      }
    }
    public static string TextItemsFilterTargets_Images
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("TextItemsFilterTargets_Images", resourceCulture);
      }
    }
    public static string TextItemsFilterTargets_Keywords
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("TextItemsFilterTargets_Keywords", resourceCulture);
      }
    }
    public static string TextItemsFilterTargets_Links
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("TextItemsFilterTargets_Links", resourceCulture);
      }
    }
    public static string TextItemsFilterTargets_MetaTags
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("TextItemsFilterTargets_MetaTags", resourceCulture);
      }
    }
    public static string TextItemsFilterTargets_PlainText
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("TextItemsFilterTargets_PlainText", resourceCulture);
      }
    }
    public static string TextItemsFilterTargets_SourceCode
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("TextItemsFilterTargets_SourceCode", resourceCulture);
      }
    }
    public static string TextItemsFilterTargets_Title
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("TextItemsFilterTargets_Title", resourceCulture);
      }
    }
    public static string TextItemsFilterTargets_Url
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("TextItemsFilterTargets_Url", resourceCulture);
      }
    }
    public static string TextUrlSource_Text
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("TextUrlSource_Text", resourceCulture);
      }
    }
    public static string Title_About
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("Title_About", resourceCulture);
      }
    }
    public static string Title_Add
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("Title_Add", resourceCulture);
      }
    }
    public static string Title_AddDefault
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("Title_AddDefault", resourceCulture);
      }
    }
    public static string Title_AddFilter
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("Title_AddFilter", resourceCulture);
      }
    }
    public static string Title_AddItem
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("Title_AddItem", resourceCulture);
      }
    }
    public static string Title_AddKeyword
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("Title_AddKeyword", resourceCulture);
      }
    }
    public static string Title_AddNew
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("Title_AddNew", resourceCulture);
      }
    }
    public static string Title_AddOmittedWord
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("Title_AddOmittedWord", resourceCulture);
      }
    }
    public static string Title_AddReturnCode
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("Title_AddReturnCode", resourceCulture);
      }
    }
    public static string Title_AddTargetKeyword
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("Title_AddTargetKeyword", resourceCulture);
      }
    }
    public static string Title_AddToExceptions
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("Title_AddToExceptions", resourceCulture);
      }
    }
    public static string Title_AddUrl
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("Title_AddUrl", resourceCulture);
      }
    }
    public static string Title_Advanced
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("Title_Advanced", resourceCulture);
      }
    }
    public static string Title_AllBrowsers
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("Title_AllBrowsers", resourceCulture);
      }
    }
    public static string Title_AllFiles
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("Title_AllFiles", resourceCulture);
      }
    }
    public static string Title_AllOptions
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("Title_AllOptions", resourceCulture);
      }
    }
    public static string Title_Analysis
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("Title_Analysis", resourceCulture);
      }
    }
    public static string Title_AnalysisData
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("Title_AnalysisData", resourceCulture);
      }
    }
    public static string Title_AnalysisStart
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("Title_AnalysisStart", resourceCulture);
      }
    }
    public static string Title_AnalysisWarnings
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("Title_AnalysisWarnings", resourceCulture);
      }
    }
    public static string Title_PrirodorTrialPeriod
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("Title_PrirodorTrialPeriod", resourceCulture);
      }
    }
    public static string Title_Analyze
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("Title_Analyze", resourceCulture);
      }
    }
    public static string Title_AnalyzerSetup
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("Title_AnalyzerSetup", resourceCulture);
      }
    }
  }
}
