namespace Common.Res
{
  public partial class CommonResources
  {
    public static string SupportedContentType_TextPlain
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("SupportedContentType_TextPlain", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
      }
    }
    public static string SupportedContentType_TextXml
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("SupportedContentType_TextXml", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
      }
    }
    public static string SupportedContentType_Word
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("SupportedContentType_Word", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
      }
    }
    public static string SystemInfo_AvailablePhysicalMemory
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("SystemInfo_AvailablePhysicalMemory", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
      }
    }
    public static string SystemInfo_AvailableVirtualMemory
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("SystemInfo_AvailableVirtualMemory", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
      }
    }
    public static string SystemInfo_DotNetVersion
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("SystemInfo_DotNetVersion", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
      }
    }
    public static string SystemInfo_OsFullName
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("SystemInfo_OsFullName", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
      }
    }
    public static string SystemInfo_OsServicePack
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("SystemInfo_OsServicePack", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
      }
    }
    public static string SystemInfo_OsVersion
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("SystemInfo_OsVersion", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
      }
    }
    public static string SystemInfo_ProcessorCount
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("SystemInfo_ProcessorCount", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
      }
    }
    public static string SystemInfo_TotalPhysicalMemory
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("SystemInfo_TotalPhysicalMemory", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
      }
    }
    public static string SystemInfo_TotalVirtualMemory
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("SystemInfo_TotalVirtualMemory", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
      }
    }
    public static string SystemInfo_WorkingSet
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("SystemInfo_WorkingSet", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
      }
    }
    public static string TargetKeyword_Keyword
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("TargetKeyword_Keyword", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
      }
    }
    public static string TaskWorkerAction_Export
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("TaskWorkerAction_Export", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
      }
    }
    public static string TaskWorkerAction_Import
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("TaskWorkerAction_Import", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
      }
    }
    public static string TextArea_Text_NoResultsFound
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("TextArea_Text_NoResultsFound", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
      }
    }
    public static string TextFilterControl_Text_CaseSensitivity
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("TextFilterControl_Text_CaseSensitivity", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
      }
    }
    public static string TextFilterMode_Contains
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("TextFilterMode_Contains", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
      }
    }
    public static string TextFilterMode_EndsWith
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("TextFilterMode_EndsWith", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
      }
    }
    public static string TextFilterMode_Equals
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("TextFilterMode_Equals", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
      }
    }
    public static string TextFilterMode_StartsWith
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("TextFilterMode_StartsWith", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
      }
    }
    public static string TextItemsFilterTargets_Images
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("TextItemsFilterTargets_Images", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
      }
    }
    public static string TextItemsFilterTargets_Keywords
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("TextItemsFilterTargets_Keywords", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
      }
    }
    public static string TextItemsFilterTargets_Links
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("TextItemsFilterTargets_Links", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
      }
    }
    public static string TextItemsFilterTargets_MetaTags
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("TextItemsFilterTargets_MetaTags", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
      }
    }
    public static string TextItemsFilterTargets_PlainText
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("TextItemsFilterTargets_PlainText", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
      }
    }
    public static string TextItemsFilterTargets_SourceCode
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("TextItemsFilterTargets_SourceCode", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
      }
    }
    public static string TextItemsFilterTargets_Title
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("TextItemsFilterTargets_Title", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
      }
    }
    public static string TextItemsFilterTargets_Url
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("TextItemsFilterTargets_Url", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
      }
    }
    public static string TextUrlSource_Text
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("TextUrlSource_Text", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
      }
    }
    public static string Title_About
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("Title_About", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
      }
    }
    public static string Title_Add
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("Title_Add", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
      }
    }
    public static string Title_AddDefault
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("Title_AddDefault", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
      }
    }
    public static string Title_AddFilter
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("Title_AddFilter", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
      }
    }
    public static string Title_AddItem
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("Title_AddItem", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
      }
    }
    public static string Title_AddKeyword
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("Title_AddKeyword", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
      }
    }
    public static string Title_AddNew
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("Title_AddNew", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
      }
    }
    public static string Title_AddOmittedWord
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("Title_AddOmittedWord", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
      }
    }
    public static string Title_AddReturnCode
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("Title_AddReturnCode", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
      }
    }
    public static string Title_AddTargetKeyword
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("Title_AddTargetKeyword", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
      }
    }
    public static string Title_AddToExceptions
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("Title_AddToExceptions", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
      }
    }
    public static string Title_AddUrl
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("Title_AddUrl", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
      }
    }
    public static string Title_Advanced
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("Title_Advanced", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
      }
    }
    public static string Title_AllBrowsers
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("Title_AllBrowsers", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
      }
    }
    public static string Title_AllFiles
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("Title_AllFiles", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
      }
    }
    public static string Title_AllOptions
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("Title_AllOptions", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
      }
    }
    public static string Title_Analysis
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("Title_Analysis", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
      }
    }
    public static string Title_AnalysisData
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("Title_AnalysisData", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
      }
    }
    public static string Title_AnalysisStart
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("Title_AnalysisStart", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
      }
    }
    public static string Title_AnalysisWarnings
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("Title_AnalysisWarnings", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
      }
    }
    public static string Title_PrirodorTrialPeriod
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("Title_PrirodorTrialPeriod", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
      }
    }
    public static string Title_Analyze
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("Title_Analyze", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
      }
    }
    public static string Title_AnalyzerSetup
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("Title_AnalyzerSetup", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
      }
    }
  }
}
