using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Prirodor.API.SEO;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Interfaces.Processors;
using Prirodor.Libraries.Plugins;
using Prirodor.Libraries.SEO;
using Prirodor.Libraries.Web.Html;
using Common;
using Common.Res;
using Prirodor.Logic.Implementations.Plugins;

// ReSharper disable LoopCanBeConvertedToQuery
// ReSharper disable ForCanBeConvertedToForeach
// ReSharper disable ConvertClosureToMethodGroup
// ReSharper disable PossibleNullReferenceException

namespace Prirodor.Logic.Implementations.Analysis.Processors
{
	/// <summary>
	/// Процессор для анализа ключевых слов и SEO-оптимизации страницы
	/// </summary>
	public class PageSeoAnalysisProcessor : BaseAnalysisProcessor, IPageSeoAnalysisProcessor
	{
		/// <summary>
		/// Результат анализа SEO-факторов страницы
		/// </summary>
		private PageSeo _result;

		/// <summary>
		/// Менеджер плагинов
		/// </summary>
		private readonly IPluginsManager _pluginsManager;

		#region ctors

		/// <summary>
		/// Инициализирует новый экземпляр <see cref="PageSeoAnalysisProcessor" />
		/// </summary>
		/// <param name="pluginsManager">
		/// Менеджер плагинов
		/// </param>
		public PageSeoAnalysisProcessor(IPluginsManager pluginsManager)
		{
			if (pluginsManager == null)
				throw new ArgumentNullException(nameof(pluginsManager));

			_pluginsManager = pluginsManager;
		}

		#endregion

		#region methods

		/// <summary>
		/// Анализирует страницу <see cref="IAnalysisContext.Page" />
		/// </summary>
		/// <param name="target">
		/// Результат анализа SEO-факторов страницы
		/// </param>
		/// <param name="context">
		/// Контекст анализа страницы <see cref="IAnalysisContext.Page" />
		/// </param>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="target" /> - null
		/// </exception>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="context" /> - null
		/// </exception>
		/// <exception cref="InvalidOperationException">
		/// <see cref="Analyze" /> был вызван ранее
		/// </exception>
		public void Analyze(PageSeo target, IAnalysisContext context)
		{
			// Each instance holds a single result, so it can analyze only one page; a second call
			// throws instead of overwriting the earlier result.
			if (_result != null)
				throw new InvalidOperationException($"{nameof(Analyze)} can not be called twice.");

			_result = target ?? throw new ArgumentNullException(nameof(target));

			if (context == null)
				throw new ArgumentNullException(nameof(context));

			// Keywords are collected before the HTML check because non-HTML pages still yield
			// keywords from their plain words; area content and tips need an HTML document.
			InitializeKeywords(context);

			if (!context.Page.IsHtml)
				return;

			InitializePageAreaContent(context);
			InitializeSeoTips(context);
		}

		/// <summary>
		/// Инициализирует описания и рекомендации
		/// </summary>
		/// <param name="context">
		/// Контекст анализа страницы <see cref="IAnalysisContext.Page" />
		/// </param>
		private void InitializeSeoTips(IAnalysisContext context)
		{
			if (!context.Settings.IncludeSeoTips)
				return;

			// With a debugger attached the wait is effectively unbounded, so stepping through a
			// plugin does not trip the timeout.
			var analyzeTimeoutMs = Debugger.IsAttached
				? Int32.MaxValue
				: context.Settings.PluginExecutionTimeout;

			var tips = new List<PageSeoTip>();

			foreach (var plugin in _pluginsManager.GetPlugins<SeoTipPlugin>(context.Settings.SeoTips))
			{
				var cancellationTokenSource = new CancellationTokenSource();

				var task = Task.Factory.StartNew(
					() => GetResult(context, plugin),
					cancellationTokenSource.Token);

				// Plugins from the manager's own package are never timed out; only plugins from
				// other packages get the configured limit.
				var timeout = plugin.Metadata.PackageId == _pluginsManager.PackageId
					? Int32.MaxValue
					: analyzeTimeoutMs;

				// On timeout the task is left running and its result is dropped; the loop moves on
				// to the next plugin rather than waiting for it.
				if (!task.Wait(timeout, cancellationTokenSource.Token))
				{
					_pluginsManager.InvokePluginError(
						plugin.Metadata,
						new PluginException(CommonResources.PageSeo_Text_PluginTimeout));

					continue;
				}

				// Reading Result does not throw for plugin failures, because GetResult catches
				// every exception and returns an empty array.
				var result = task.Result;

				if (result == null || result.Length == 0)
					continue;

				tips.AddRange(result);
			}

			_result.SeoTips = tips.ToArray();
		}

		/// <summary>
		/// Возвращает результат работы плагина
		/// </summary>
		/// <param name="context">
		/// Контекст анализа страницы <see cref="IAnalysisContext.Page" />
		/// </param>
		/// <param name="plugin">
		/// Плагин
		/// </param>
		/// <returns>
		/// Результат работы плагина
		/// </returns>
		private PageSeoTip[] GetResult(IAnalysisContext context, PluginWrapper<SeoTipPlugin> plugin)
		{
			try
			{
				// Every exception from plugin code is caught below and reported to the manager, so
				// one failing plugin cannot stop the others.
				var result = plugin.Data.Value.Execute(new SeoTipPluginContext(context.Page));

				if (result == null)
				{
					// A null plugin result is treated as an empty one, which relies on a new
					// SeoTipPluginResult having a non-null Items array.
					result = new SeoTipPluginResult();
				}

				var tips = new List<PageSeoTip>();

				for (var i = 0; i < result.Items.Length; i++)
				{
					// Null items are skipped, so each tip wraps a real item together with the
					// plugin that produced it.
					if (result.Items[i] != null)
					{
						tips.Add(new PageSeoTip(result.Items[i], plugin));
					}
				}

				return tips.ToArray();
			}
			catch (Exception ex)
			{
				_pluginsManager.InvokePluginError(plugin.Metadata, ex);

				return new PageSeoTip[0];
			}
		}

		/// <summary>
		/// Добавляет содержимое области
		/// </summary>
		/// <param name="area">
		/// Область страницы
		/// </param>
		/// <param name="content">
		/// Содержимое области
		/// </param>
		private void AddPageAreaContent(PageArea area, string content)
		{
			// Text is inner-trimmed before storing, so content with extra whitespace and the same
			// text with single spaces are stored alike.
			content = TextHelper.InnerTrim(content);
			_result.Content.Add(new PageAreaContent(area, content));
		}

		/// <summary>
		/// Инициализирует содержимое областей HTML-страницы
		/// </summary>
		/// <param name="context">
		/// Контекст анализа страницы <see cref="IAnalysisContext.Page" />
		/// </param>
		private void InitializePageAreaContent(IAnalysisContext context)
		{
			// SelectNodes returns null rather than an empty list when nothing matches, hence the
			// null checks for each area.
			var titleNodes = context.Document.DocumentNode.SelectNodes(HtmlPaths.TitleXPath);

			if (titleNodes != null)
			{
				foreach (var titleNode in titleNodes)
				{
					AddPageAreaContent(PageArea.Title, titleNode.InnerText);
				}
			}

			var descriptionNodes = context.Document.DocumentNode.SelectNodes(HtmlPaths.MetaDescriptionXPath);

			if (descriptionNodes != null)
			{
				foreach (var descriptionNode in descriptionNodes)
				{
					// A description tag with no content attribute passes null on to InnerTrim.
					AddPageAreaContent(PageArea.MetaDescription, descriptionNode.GetAttributeValue(HtmlAttributes.Content, defaultValue: null));
				}
			}

			var h1Nodes = context.Document.DocumentNode.SelectNodes(HtmlPaths.H1XPath);

			if (h1Nodes != null)
			{
				foreach (var h1Node in h1Nodes)
				{
					AddPageAreaContent(PageArea.Heading1, h1Node.InnerText);
				}
			}

			var h2Nodes = context.Document.DocumentNode.SelectNodes(HtmlPaths.H2XPath);

			if (h2Nodes != null)
			{
				foreach (var h2Node in h2Nodes)
				{
					AddPageAreaContent(PageArea.Heading2, h2Node.InnerText);
				}
			}

			var h3Nodes = context.Document.DocumentNode.SelectNodes(HtmlPaths.H3XPath);

			if (h3Nodes != null)
			{
				foreach (var h3Node in h3Nodes)
				{
					AddPageAreaContent(PageArea.Heading3, h3Node.InnerText);
				}
			}
		}

		/// <summary>
		/// Инициализирует список эффективных ключевых слов
		/// </summary>
		/// <param name="context">
		/// Контекст анализа страницы <see cref="IAnalysisContext.Page" />
		/// </param>
		private void InitializeKeywords(IAnalysisContext context)
		{
			if (!context.Settings.IncludeKeywords)
				return;

			if (!context.Settings.CollectKeywords(context.Page.SupportedContentType))
				return;

			var keywords = new List<PageKeyword>();

			if (context.Page.IsHtml)
			{
				// Target keywords go first, and their exact strings are excluded from the general
				// scan below, so page text is not counted twice for them.
				var targetKeywords = GetTargetKeywords(context);
				var targetKeywordStrings = targetKeywords.Select(i => i.Keyword).ToArray();

				keywords.AddRange(targetKeywords);

				var nodes = context.Document.DocumentNode.DescendantsAndSelf();

				foreach (var node in nodes)
				{
					// Only leaf nodes with a parent are read, so each piece of text is counted
					// once and not again through its ancestors.
					if (node.ParentNode == null || AnalysisHelper.Skip(node) || node.HasChildNodes)
						continue;

					var element = AnalysisHelper.GetElement(node);

					// Inside head, only title and meta text counts; other head content such as
					// scripts or styles is ignored.
					if (node.HasParent(HtmlElements.Head) && element != ElementType.Title && element != ElementType.Meta)
						continue;

					var texts = AnalysisHelper.GetTexts(node, element);

					foreach (var text in texts)
					{
						var words = AnalysisHelper.ParseKeywords(text.Text, context.Settings);

						foreach (var word in words)
						{
							// This match ignores case, like GetKeyword, so a target keyword that
							// differs only in case is excluded too and not counted again.
							if (targetKeywordStrings.Contains(word, StringComparer.OrdinalIgnoreCase))
								continue;

							var keyword = GetKeyword(keywords, word, isTargetKeyword: false);

							keyword.Add(text, word, count: 1);
						}
					}
				}
			}
			else
			{
				foreach (var word in context.Page.Words)
				{
					if (!AnalysisHelper.IsKeyword(word, context.Settings))
						continue;

					var keywordString = AnalysisHelper.NormalizeKeyword(word);
					// SingleOrDefault throws if two entries match, so the list must never hold two
					// keywords that differ only in case; adding only when none is found keeps that
					// rule.
					var keyword = keywords.SingleOrDefault(i => String.Equals(i.Keyword, keywordString, StringComparison.OrdinalIgnoreCase));

					if (keyword != null)
					{
						keyword.Count++;
					}
					else
					{
						keywords.Add(new PageKeyword
						{
							Keyword = keywordString,
							Count = 1
						});
					}
				}
			}

			foreach (var keyword in keywords)
			{
				// Density is worked out for every keyword, including target ones, over the whole
				// clean text divided by the total word count.
				keyword.Density = AnalysisHelper.GetKeywordsDensity(
					keyword.Keyword,
					context.Page.CleanPlainText,
					context.Page.Words.Length);
			}

			// Sorting by density puts the densest keywords first, whatever the order in which they
			// were found.
			_result.Keywords = keywords.OrderByDescending(i => i.Density).ToArray();
		}

		/// <summary>
		/// Возвращает список определенных пользователем ключевых слов, 
		/// которые определены на странице
		/// </summary>
		/// <param name="context">
		/// Контекст анализа страницы <see cref="IAnalysisContext.Page" />
		/// </param>
		private static PageKeyword[] GetTargetKeywords(IAnalysisContext context)
		{
			// With no non-empty target keywords nothing is searched, which also keeps empty
			// keywords out of the URL count.
			if (!context.Settings.IncludeTargetKeywords || context.Settings.TargetKeywords.All(i => i.IsEmpty))
				return new PageKeyword[0];

			var result = new List<PageKeyword>();

			GetTargetKeywords_Url(result, context);
			GetTargetKeywords_Documnet(result, context);

			return result.ToArray();
		}

		/// <summary>
		/// Находит совпадения определенных пользователем ключевых слов в URL-адресе страницы
		/// </summary>
		/// <param name="results">
		/// Список ключевых слов
		/// </param>
		/// <param name="context">
		/// Контекст анализа страницы <see cref="IAnalysisContext.Page" />
		/// </param>
		private static void GetTargetKeywords_Url(List<PageKeyword> results, IAnalysisContext context)
		{
			foreach (var targetKeyword in context.Settings.TargetKeywords)
			{
				// The keyword is URL-encoded first because the response URL holds encoded text; a
				// keyword with spaces or non-ASCII letters would not match in raw form.
				var urlCount = TextHelper.GetNumberOfOccurrences(
					UrlEncoder.UrlEncode(targetKeyword.Keyword),
					context.Page.ResponseUrl,
					StringComparison.OrdinalIgnoreCase);

				if (urlCount <= 0)
					continue;

				var keyword = GetKeyword(results, targetKeyword.Keyword, isTargetKeyword: true);
				keyword.AddUrl(urlCount);
			}
		}

		/// <summary>
		/// Находит совпадения определенных пользователем ключевых слов в тексте страницы
		/// </summary>
		/// <param name="results">
		/// Список ключевых слов
		/// </param>
		/// <param name="context">
		/// Контекст анализа страницы <see cref="IAnalysisContext.Page" />
		/// </param>
		private static void GetTargetKeywords_Documnet(List<PageKeyword> results, IAnalysisContext context)
		{
			var nodes = context.Document.DocumentNode.DescendantsAndSelf();

			foreach (var node in nodes)
			{
				if (node.ParentNode == null || AnalysisHelper.Skip(node) || node.HasChildNodes)
					continue;

				var element = AnalysisHelper.GetElement(node);

				if (node.HasParent(HtmlElements.Head) && element != ElementType.Title && element != ElementType.Meta)
					continue;

				var texts = AnalysisHelper.GetTexts(node, element);

				foreach (var text in texts)
				{
					if (!ContainsTargetKeywords(context, text.Text, out var keywords))
						continue;

					foreach (var keyword in keywords)
					{
						var keywordObj = GetKeyword(results, keyword.Key.Keyword, isTargetKeyword: true);
						keywordObj.Add(text, keyword.Key.Keyword, keyword.Value);
					}
				}
			}

			// The densities set here are worked out again in InitializeKeywords after this list
			// has been merged into the full one.
			foreach (var keyword in results)
			{
				keyword.Density = AnalysisHelper.GetKeywordsDensity(
					keyword.Keyword,
					context.Page.CleanPlainText,
					context.Page.Words.Length);
			}
		}

		/// <summary>
		/// Возвращает ключевое слово из списка, добавляя его при отсутствии
		/// </summary>
		/// <param name="results">
		/// Список ключевых слов
		/// </param>
		/// <param name="keyword">
		/// Ключевое слово
		/// </param>
		/// <param name="isTargetKeyword">
		/// <see cref="PageKeyword.IsTargetKeyword" />
		/// </param>
		/// <returns>
		/// Ключевое слово
		/// </returns>
		private static PageKeyword GetKeyword(List<PageKeyword> results, string keyword, bool isTargetKeyword)
		{
			// Matching ignores case, so "Shop" and "shop" share one entry, and the first spelling
			// added is the one kept.
			var result = results.SingleOrDefault(i => String.Equals(i.Keyword, keyword, StringComparison.OrdinalIgnoreCase));

			if (result != null)
				return result;

			// The target flag is set only when the entry is created; a later lookup with a
			// different flag returns the existing entry unchanged.
			result = new PageKeyword(keyword)
			{
				IsTargetKeyword = isTargetKeyword
			};

			results.Add(result);

			return result;
		}

		/// <summary>
		/// Производит поиск определенных пользователем ключевых слов в тексте
		/// </summary>
		/// <param name="context">
		/// Контекст анализа страницы <see cref="IAnalysisContext.Page" />
		/// </param>
		/// <param name="text">
		/// Текст
		/// </param>
		/// <param name="keywords">
		/// Количество совпадений определенных пользователем ключевых слов
		/// </param>
		/// <returns>
		/// Значение <see langword="true" />, если текст содержит определенные
		/// пользователем ключевые слова
		/// </returns>
		private static bool ContainsTargetKeywords(IAnalysisContext context, string text, out Dictionary<TargetKeyword, int> keywords)
		{
			// Entities are decoded first, so a keyword such as "a & b" also matches text that
			// holds "a &amp; b".
			text = WebUtility.HtmlDecode(text);

			var result = new Dictionary<TargetKeyword, int>();

			// ReSharper disable once PossibleNullReferenceException
			foreach (var targetKeyword in context.Settings.TargetKeywords.Where(i => !i.IsEmpty))
			{
				var count = TextHelper.GetNumberOfOccurrences(targetKeyword.Keyword, text, StringComparison.OrdinalIgnoreCase);

				if (count <= 0)
					continue;

				result.Add(targetKeyword, count);
			}

			keywords = result;

			return result.Any();
		}

		#endregion
	}
}
