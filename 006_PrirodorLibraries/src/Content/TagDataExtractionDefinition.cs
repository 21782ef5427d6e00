namespace Prirodor.Libraries.Content
{
  #region using

  using System;
  using System.ComponentModel.DataAnnotations;
  using System.Runtime.CompilerServices;
  using System.Xml.Serialization;
  using Prirodor.API.Content;
  using Prirodor.Base.Controls;
  using Prirodor.Libraries.Analysis;
  using Common;
  using Common.Res;

  #endregion

  /// <summary>
  /// Represents a definition to extract data from an HTML tag.
  /// </summary>
  public class TagDataExtractionDefinition : SgmlDataExtractionDefinition, ICloneable<TagDataExtractionDefinition> {

    #region fields

    bool hasAttribute;

    string tag;

    string attribute;

    #endregion

    #region inquiry

    /// <summary>
    /// Gets the tag of the element.
    /// </summary>
    [XmlIgnore()]
    public string Tag {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return tag; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      private set {
        // The change is tracked and announced only when the value differs, so repeated parses of
        // the same text raise nothing.
        if (value != tag) {
          TrackChange(tag, value, "Tag");
          tag = value;
          OnPropertyChanged("Tag");
        }
      }
    }

    /// <summary>
    /// Gets the data of the attribute.
    /// </summary>
    [XmlIgnore()]
    public string Attribute {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return attribute; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      private set {
        if (value != attribute) {
          TrackChange(attribute, value, "Attribute");
          attribute = value;
          OnPropertyChanged("Attribute");
        }
      }
    }

    /// <summary>
    /// Gets a value indicating whether this instance has attribute.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance has attribute; otherwise, <c>false</c>.
    /// </value>
    [XmlIgnore()]
    public bool HasAttribute {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return hasAttribute; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      private set {
        if (value != hasAttribute) {
          TrackChange(hasAttribute, value, "HasAttribute");
          hasAttribute = value;
          OnPropertyChanged("HasAttribute");
          // HasAttributeChanged is raised after PropertyChanged, once the new value is stored.
          OnHasAttributeChanged();
        }
      }
    }

    #endregion

    #region constructors / destructor

    /// <summary>
    /// Initializes a new instance of the <see cref="TagDataExtractionDefinition"/> class.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public TagDataExtractionDefinition() : base(DataExtractionType.TagAttribute) { }

    #endregion

    #region methods

    /// <summary>
    /// Determines whether the specified node matches the definition.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal bool IsMatch(DomNode node) {
      if (node == null) throw new ArgumentNullException("node");
      // Tag names compare ordinally ignoring case, so "DIV" matches "div"; attribute names use
      // invariant culture instead.
      return string.Equals(node.Name, this.Tag, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Determines whether the specified node matches the definition.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal bool IsMatch(DomNode node, DomNodeAttribute attribute) {
      if (node == null) throw new ArgumentNullException("node");
      if (attribute == null) throw new ArgumentNullException("attribute");
      // An empty tag matches any element, so a definition naming only an attribute applies to that
      // attribute on every element.
      return (string.IsNullOrEmpty(this.Tag) || string.Equals(node.Name, this.Tag, StringComparison.OrdinalIgnoreCase))
          && string.Equals(attribute.Name, this.Attribute, StringComparison.InvariantCultureIgnoreCase);
    }

    /// <summary>
    /// Returns a new <see cref="TagDataExtractionDefinition" /> that is a copy of this instance.
    /// </summary>
    /// <returns>
    /// A new <see cref="TagDataExtractionDefinition" /> that is a copy of this instance.
    /// </returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public TagDataExtractionDefinition Clone() {
      // MemberwiseClone copies the event delegate fields too, so the copy's subscribers are
      // removed to keep it from notifying the original's listeners.
      var result = (TagDataExtractionDefinition)MemberwiseClone();
      result.UnhookSubscribers();
      return result;
    }

    #endregion

    #region overriden methods

    /// <summary>
    /// Determines whether the specified <see cref="object" />, is equal to this instance.
    /// </summary>
    /// <param name="obj">The <see cref="object" /> to compare with this instance.</param>
    /// <returns><c>true</c> if the specified <see cref="object" /> is equal to this instance; otherwise, <c>false</c>.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool Equals(object obj) {
      // Exact type comparison keeps a derived definition from equalling a base one and keeps
      // Equals symmetric.
      if (obj == null || GetType() != obj.GetType())
        return false;
      var b = (TagDataExtractionDefinition)obj;
      // Only the definition text, data format, targets, tag and attribute count; validity and
      // change tracking are ignored.
      return this.Definition == b.Definition
          && this.DataFormat == b.DataFormat
          && this.Targets == b.Targets
          && this.Tag == b.Tag
          && this.Attribute == b.Attribute;
    }

    /// <summary>
    /// Returns a hash code for this instance.
    /// </summary>
    /// <returns>
    /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
    /// </returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override int GetHashCode() {
      // Summing the parts matches Equals, since equal instances give equal sums; overflow wraps in
      // an unchecked context.
      return this.Definition.GetHashCodeSafe()
          + this.DataFormat.GetHashCodeSafe()
          + this.Targets.GetHashCodeSafe()
          + this.Tag.GetHashCodeSafe()
          + this.Attribute.GetHashCodeSafe();
    }

    /// <summary>
    /// Parses the definition.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void Parse() {
      // A null definition is parsed as an empty string, so it yields an invalid definition with
      // empty tag and attribute rather than throwing.
      System.Text.RegularExpressions.Match tagMatch = AnalysisHelper.TagAttributeRegex.Match(this.Definition ?? string.Empty);
      // A definition is valid when the pattern matches and names at least a tag or an attribute;
      // either may be absent.
      this.IsValid = tagMatch.Success && (tagMatch.Groups["tag"].Success || tagMatch.Groups["attribute"].Success);
      // HasAttribute is set before Tag and Attribute, so HasAttributeChanged handlers run while
      // those two still hold the previous parse.
      this.HasAttribute = tagMatch.Success && tagMatch.Groups["attribute"].Success;
      // A group that did not match gives an empty string, so Tag and Attribute are never null
      // after parsing.
      this.Tag = tagMatch.Groups["tag"].Value;
      this.Attribute = tagMatch.Groups["attribute"].Value;
    }

    /// <summary>
    /// Unhooks all event handlers.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void UnhookSubscribers() {
      base.UnhookSubscribers();
      // Only the combined delegate is removed, which clears every handler added to this instance's
      // event.
      var handler = HasAttributeChanged;
      if (handler != null) this.HasAttributeChanged -= handler;
    }

    #endregion

    #region events

    /// <summary>
    /// Occurs when the value of <see cref="HasAttribute"/> changes.
    /// </summary>
    public event EventHandler HasAttributeChanged;

    /// <summary>
    /// Raises the <see cref="HasAttributeChanged"/> event.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnHasAttributeChanged() {
      var handler = HasAttributeChanged;
      if (handler != null) handler(this, EventArgs.Empty);
    }

    #endregion

  }
}
