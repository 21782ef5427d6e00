/*
 * Wraps an IHtmlBaseNode and exposes its name, text, stream and line position, XPath, parent and
 * node type through IBaseHtmlNode. The parent and node type are converted into this layer's types
 * with ToNode and ToNodeType. Every getter reads through to the wrapped node on each access, so
 * nothing is cached here.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Prirodor.Libraries.Html;
using Prirodor.Libraries.Interfaces.Html;
using Common.Html;

namespace Prirodor.Logic.Implementations.Html
{
  [LicenseProvider(typeof (LicenseCore.LicenseEngineProvider))]
  public abstract class BaseHtmlNode : IBaseHtmlNode
  {
    /// <summary>
    /// Assigned once in the constructor and never null afterwards, so the getters dereference it
    /// without checks.
    /// </summary>
    private readonly IHtmlBaseNode baseNode;

    public string Name
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => this.baseNode.Name;
    }

    public IHtmlNode ParentNode
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => this.baseNode.ParentNode.ToNode();
    }

    public string InnerText
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => this.baseNode.InnerText;
    }

    public int StreamPosition
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => this.baseNode.StreamPosition;
    }

    public string XPath
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => this.baseNode.XPath;
    }

    public int Line
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => this.baseNode.Line;
    }

    public int LinePosition
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => this.baseNode.LinePosition;
    }

    public HtmlNodeType NodeType
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => this.baseNode.NodeType.ToNodeType();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected BaseHtmlNode(IHtmlBaseNode baseNode)
    {
      // A null wrapped node is rejected here rather than surfacing later as a
      // NullReferenceException in a getter.
      this.baseNode = baseNode ?? throw new ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(8002));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    static BaseHtmlNode()
    {
      // Runs once before the type is first used. If validation throws, the type initializer fails
      // and no subclass can be constructed.
      LicenseManager.Validate(typeof (BaseHtmlNode));
    }
  }
}
