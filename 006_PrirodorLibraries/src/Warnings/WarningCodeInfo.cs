/*
 * Builds a read-only table describing each value that EnumHelper.GetAllValues yields for
 * WarningCode: its number, display name, settings and category attributes, whether it is
 * published, and whether its setting type supports severity or a limit. The table is built once,
 * by the static constructor, when the type is first used. Get looks up an entry by code.
 * CreateSettings turns an entry's attribute defaults into a fresh setting object. Search matches
 * free text against the name, the category and the subcategory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Prirodor.Base.Model;
using Common;

namespace Prirodor.Libraries.Warnings
{
	public sealed class WarningCodeInfo
	{
		/// <summary>
		/// Holds one entry per enum value, in the order GetAllValues returns them.
		/// </summary>
		public static readonly WarningCodeInfo[] All;

		private readonly WarningCode m_WarningCode;

		private readonly int m_Code;

		private readonly string m_Name;

		private readonly WarningSettingAttribute m_SettingsAttribute;

		private readonly bool m_Published;

		private readonly bool m_ConfigurableSeverity;

		private readonly bool m_ConfigurableLimit;
		
		private readonly WarningCategoryAttribute m_WarningCategory;
		
		public WarningCode WarningCode
		{
			get
			{
				return m_WarningCode;
			}
		}

		public int Code
		{
			get
			{
				return m_Code;
			}
		}

		public string Name
		{
			get
			{
				return m_Name;
			}
		}

		public WarningSettingAttribute SettingsAttribute
		{
			get
			{
				return m_SettingsAttribute;
			}
		}

		public bool Published
		{
			get
			{
				return m_Published;
			}
		}

		public bool ConfigurableSeverity
		{
			get
			{
				return m_ConfigurableSeverity;
			}
		}

		public bool ConfigurableLimit
		{
			get
			{
				return m_ConfigurableLimit;
			}
		}

		public WarningCategoryAttribute WarningCategory
		{
			get
			{
				return m_WarningCategory;
			}
		}

		private WarningCodeInfo(WarningCode code)
		{
			m_WarningCode = code;
			m_Code = (int)code;
			m_Name = EnumHelper.GetDisplayName(code);
			m_SettingsAttribute = EnumHelper.GetAttribute<WarningSettingAttribute>(code);
			m_WarningCategory = EnumHelper.GetAttribute<WarningCategoryAttribute>(code);
			// A code counts as published unless it carries NotPublishedAttribute.
			m_Published = EnumHelper.GetAttribute<NotPublishedAttribute>(code) == null;
			// Both flags dereference SettingsAttribute, so an enum value without a
			// WarningSettingAttribute makes the type initializer throw.
			m_ConfigurableSeverity = ReflectionHelper.Implements(SettingsAttribute.Setting, typeof(AnalysisWarningSetting));
			m_ConfigurableLimit = ReflectionHelper.Implements(SettingsAttribute.Setting, typeof(LimitAnalysisWarningSetting));
		}

		public static WarningCodeInfo Get(WarningCode code)
		{
			// This is a linear scan that returns null for a code with no entry.
			return All.FirstOrDefault(i => i.WarningCode == code);
		}

		public BasicAnalysisWarningSetting CreateSettings()
		{
			// The setting type needs a constructor taking a WarningCode, such as
			// SecondsLimitAnalysisWarningSetting(WarningCode).
			BasicAnalysisWarningSetting basicAnalysisWarningSetting = (BasicAnalysisWarningSetting)Activator.CreateInstance(SettingsAttribute.Setting, WarningCode);
			basicAnalysisWarningSetting.Enabled = SettingsAttribute.Enabled;
			AnalysisWarningSetting analysisWarningSetting = basicAnalysisWarningSetting as AnalysisWarningSetting;
			if (analysisWarningSetting != null)
			{
				// Severity and Limit are read with .Value, so the attribute must supply them
				// whenever the setting type derives from the matching base class.
				analysisWarningSetting.Severity = SettingsAttribute.Severity.Value;
			}
			LimitAnalysisWarningSetting limitAnalysisWarningSetting = basicAnalysisWarningSetting as LimitAnalysisWarningSetting;
			if (limitAnalysisWarningSetting != null)
			{
				limitAnalysisWarningSetting.Limit = SettingsAttribute.Limit.Value;
			}
			return basicAnalysisWarningSetting;
		}

		public bool Search(string text)
		{
			// The match is case-insensitive against the name, then the category display name, then
			// the subcategory; for example, "sec" matches a name containing "Seconds".
			if (Name.IndexOf(text, StringComparison.OrdinalIgnoreCase) < 0 && EnumHelper.GetDisplayName(WarningCategory.Category).IndexOf(text, StringComparison.OrdinalIgnoreCase) < 0)
			{
				return WarningCategory.Subcategory.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0;
			}
			return true;
		}

		public override string ToString()
		{
			return string.Format("{0} : {1}", Code, Name);
		}

		static WarningCodeInfo()
		{
			All = InitAll();
		}

		private static WarningCodeInfo[] InitAll()
		{
			List<WarningCodeInfo> list = new List<WarningCodeInfo>();
			WarningCode[] allValues = EnumHelper.GetAllValues<WarningCode>();
			foreach (WarningCode code in allValues)
			{
				list.Add(new WarningCodeInfo(code));
			}
			return list.ToArray();
		}
	}
}
