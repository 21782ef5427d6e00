#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using Common;

#endregion

namespace Prirodor.Libraries.Web.Html
{
   /// <summary>
   /// Represents a collection of all known HTML tags and attributes.
   /// </summary>
   public static partial class HtmlDefinitions
   {

      #region Constructors

      /// <summary>
      /// Defines the known HTML attributes.
      /// </summary>
      #if !DEBUG
      [MethodImpl(MethodImplOptions.NoInlining)]
      #endif
      private static void DefineGlobalAttributes()
      {
         Attribute("title", WebBrowsers.All, "W3C Core attribute.").Lock();
         Attribute("style", WebBrowsers.All, "W3C Core attribute.").Lock();
         Attribute("class", WebBrowsers.All, "W3C Core attribute.").Html5().Regex(@"^\s*([^\s]+\s*)*$").Lock();
         Attribute("name", WebBrowsers.Firefox, "W3C Core attribute").Html5().Lock();
         Attribute("align", WebBrowsers.All, "Instructs the browser where to align the form.").Html5().IsVariable().Lock();
         Attribute("accept", WebBrowsers.All, "List of content types that the server can process.").Regex(@"^(\*\/\*)|(.+\/.+(,content-type\/.+)*)$").Lock();
         Attribute("accept-charset", WebBrowsers.All, "List of character encodings for input data.").Html5().Regex(@"^[a-z0-9-_/\.#\\]+(,[a-z0-9-_/\.#\\]+)*$").Lock();
         Attribute("target", WebBrowsers.None, "Specifies the target for the link").Html5().Regex(@"^[a-z0-9-_/\.#\\]*$").Lock();
         Attribute("async", WebBrowsers.Chrome | WebBrowsers.Firefox | WebBrowsers.Safari | WebBrowsers.Opera, "Specifies that the script is executed asynchronously.").Html5().Minimized().Lock();
         Attribute("charset", WebBrowsers.All, "Specifies the character encoding").Lock();
         Attribute("cite", WebBrowsers.All, "Specifies a URL to a document that explains the quote, edit or deleted text.").Lock();
         Attribute("data-*", WebBrowsers.All, "Defines custom attributes.").Html5().Regex(@"^data-[a-z0-9-]+$").Lock();
         Attribute("dir", WebBrowsers.All, "Specifies the direction  of the formatting").Lock();
         Attribute("http-equiv", WebBrowsers.All, "Applies information equal to an HTTP header").Regex(IdRegEx).Lock();
         Attribute("manifest", WebBrowsers.All, "Specifies the file to make page into a web application.").Lock();
         Attribute("lang", WebBrowsers.None, "Specifies the language of the tag.").Html5().Regex(@"(?i)^([a-z]{2}(\-[a-z]{2})?)?$").Lock();
         Attribute("longdesc", WebBrowsers.All, "Specifies a URL to a page that contains the description of the table. This attribute is meant to replace the summary attribute.").Html5().Lock();
         Attribute("media", WebBrowsers.All, "Specifies the medium the style or link element should apply for or the output device of this HTML document.").Html5().IsVariable().Lock();
      }

      /// <summary>
      /// Defines the known HTML events.
      /// </summary>
      #if !DEBUG
      [MethodImpl(MethodImplOptions.NoInlining)]
      #endif
      private static void DefineGlobalEvents()
      {
         Event("onblur", HtmlEventType.Form, WebBrowsers.All, "After an element has lost focus.").Lock();
         Event("onchange", HtmlEventType.Form, WebBrowsers.All, "When contents have been changed and focus is lost.").Lock();
         Event("oncontextmenu", HtmlEventType.Form, WebBrowsers.All).Html5().Lock();
         Event("onfocus", HtmlEventType.Form, WebBrowsers.All, "When an element gets focus.").Lock();
         Event("onformchange", HtmlEventType.Form, WebBrowsers.All).Html5().Lock();
         Event("onforminput", HtmlEventType.Form, WebBrowsers.All).Html5().Lock();
         Event("oninput", HtmlEventType.Form, WebBrowsers.All).Html5().Lock();
         Event("oninvalid", HtmlEventType.Form, WebBrowsers.All).Html5().Lock();
         Event("onreset", HtmlEventType.Form, WebBrowsers.All).NotHtml5().Lock();
         Event("onselect", HtmlEventType.Form, WebBrowsers.All, "When some text is selected.").Lock();
         Event("onsubmit", HtmlEventType.Form, WebBrowsers.All, "When a form is submitted.").Lock();

         Event("onkeydown", HtmlEventType.Keyboard, WebBrowsers.All, "When a key is pressed down.").Lock();
         Event("onkeypress", HtmlEventType.Keyboard, WebBrowsers.All, "When a key is pressed and released.").Lock();
         Event("onkeyup", HtmlEventType.Keyboard, WebBrowsers.All, "When a key is released.").Lock();

         Event("onclick", HtmlEventType.Mouse, WebBrowsers.All, "A mouse click.").Lock();
         Event("ondblclick", HtmlEventType.Mouse, WebBrowsers.All, "A mouse double-click.").Lock();
         Event("ondrag", HtmlEventType.Mouse, WebBrowsers.All).Html5().Lock();
         Event("ondragend", HtmlEventType.Mouse, WebBrowsers.All).Html5().Lock();
         Event("ondragenter", HtmlEventType.Mouse, WebBrowsers.All).Html5().Lock();
         Event("ondragleave", HtmlEventType.Mouse, WebBrowsers.All).Html5().Lock();
         Event("ondragover", HtmlEventType.Mouse, WebBrowsers.All).Html5().Lock();
         Event("ondragstart", HtmlEventType.Mouse, WebBrowsers.All).Html5().Lock();
         Event("ondrop", HtmlEventType.Mouse, WebBrowsers.All).Html5().Lock();
         Event("onmousedown", HtmlEventType.Mouse, WebBrowsers.All, "When a mouse button is pressed down.").Lock();
         Event("onmousemove", HtmlEventType.Mouse, WebBrowsers.All, "When the mouse is moved.").Lock();
         Event("onmouseout", HtmlEventType.Mouse, WebBrowsers.All, "When the mouse is moved away from an element.").Lock();
         Event("onmouseover", HtmlEventType.Mouse, WebBrowsers.All, "When the mouse is over an element.").Lock();
         Event("onmouseup", HtmlEventType.Mouse, WebBrowsers.All, "When a mouse button is released.").Lock();
         Event("onmousewheel", HtmlEventType.Mouse, WebBrowsers.All).Html5().Lock();
         Event("onscroll", HtmlEventType.Mouse, WebBrowsers.All).Html5().Lock();

         Event("onabort", HtmlEventType.Media, WebBrowsers.All).Lock();
         Event("oncanplay", HtmlEventType.Media, WebBrowsers.All).Html5().Lock();
         Event("oncanplaythrough", HtmlEventType.Media, WebBrowsers.All).Html5().Lock();
         Event("ondurationchange", HtmlEventType.Media, WebBrowsers.All).Html5().Lock();
         Event("onemptied", HtmlEventType.Media, WebBrowsers.All).Html5().Lock();
         Event("onended", HtmlEventType.Media, WebBrowsers.All).Html5().Lock();
         Event("onerror", HtmlEventType.Media, WebBrowsers.All).Html5().Lock();
         Event("onloadeddata", HtmlEventType.Media, WebBrowsers.All).Html5().Lock();
         Event("onloadedmetadata", HtmlEventType.Media, WebBrowsers.All).Html5().Lock();
         Event("onloadstart", HtmlEventType.Media, WebBrowsers.All).Html5().Lock();
         Event("onpause", HtmlEventType.Media, WebBrowsers.All).Html5().Lock();
         Event("onplay", HtmlEventType.Media, WebBrowsers.All).Html5().Lock();
         Event("onplaying", HtmlEventType.Media, WebBrowsers.All).Html5().Lock();
         Event("onprogress", HtmlEventType.Media, WebBrowsers.All).Html5().Lock();
         Event("onratechange", HtmlEventType.Media, WebBrowsers.All).Html5().Lock();
         Event("onreadystatechange", HtmlEventType.Media, WebBrowsers.All).Html5().Lock();
         Event("onseeked", HtmlEventType.Media, WebBrowsers.All).Html5().Lock();
         Event("onseeking", HtmlEventType.Media, WebBrowsers.All).Html5().Lock();
         Event("onstalled", HtmlEventType.Media, WebBrowsers.All).Html5().Lock();
         Event("onsuspend", HtmlEventType.Media, WebBrowsers.All).Html5().Lock();
         Event("ontimeupdate", HtmlEventType.Media, WebBrowsers.All).Html5().Lock();
         Event("onvolumechange", HtmlEventType.Media, WebBrowsers.All).Html5().Lock();
         Event("onwaiting", HtmlEventType.Media, WebBrowsers.All).Html5().Lock();
      }

      /// <summary>
      /// Defines a known Html event.
      /// </summary>
      /// <param name="name">The name of the event.</param>
      /// <param name="eventType">Type of the event.</param>
      /// <param name="supportedWebBrowsers">The supported web browsers.</param>
      /// <param name="description">The optional description of the event.</param>
      /// <returns>The new event definition.</returns>
      /// <exception cref="ArgumentNullOrWhiteSpaceException">name</exception>
      /// <exception cref="ArgumentException">An HTML event with the specified name already exists.</exception>
      #if !DEBUG
      [MethodImpl(MethodImplOptions.NoInlining)]
      #endif
      private static HtmlEventDefinition Event(string name, HtmlEventType eventType, WebBrowsers supportedWebBrowsers, string description = null)
      {
         if (String.IsNullOrWhiteSpace(name))
         {
            throw new ArgumentNullOrWhiteSpaceException("name");
         }
         if (globalEventList.Any(definition => definition.Name == name))
         {
            throw new ArgumentException("An HTML event with the specified name: '" + name + "' already exists.");
         }
         var newDefinition = new HtmlEventDefinition(name, eventType, supportedWebBrowsers, description);
         globalEventList.Add(newDefinition);
         return newDefinition;
      }

      /// <summary>
      /// Defines a known Html tag.
      /// </summary>
      /// <param name="name">The name of the tag, without brackets.</param>
      /// <param name="supportedWebBrowsers">The supported web browsers.</param>
      /// <param name="description">The optional description of the tag.</param>
      /// <returns>The new tag definition.</returns>
      /// <exception cref="ArgumentNullOrWhiteSpaceException">name</exception>
      /// <exception cref="ArgumentException">An HTML tag with the specified name already exists.</exception>
      #if !DEBUG
      [MethodImpl(MethodImplOptions.NoInlining)]
      #endif
      private static HtmlTagDefinition Tag(string name, WebBrowsers supportedWebBrowsers, string description = null)
      {
         if (String.IsNullOrWhiteSpace(name))
         {
            throw new ArgumentNullOrWhiteSpaceException("name");
         }
         if (Tags.Any(definition => definition.Name == name))
         {
            throw new ArgumentException("An HTML tag with the specified name: '" + name + "' already exists.");
         }
         var newDefinition = new HtmlTagDefinition(name, supportedWebBrowsers, description);
         tagList.Add(newDefinition);
         return newDefinition;
      }

      /// <summary>
      /// Defines a known HTML tag attribute.
      /// </summary>
      /// <param name="name">The name of the attribute, without brackets.</param>
      /// <param name="supportedWebBrowsers">The supported web browsers.</param>
      /// <param name="description">The optional description of the tag.</param>
      /// <returns>The new attribute definition.</returns>
      /// <exception cref="ArgumentNullOrWhiteSpaceException">name</exception>
      /// <exception cref="ArgumentException">An HTML tag attribute with the specified name already exists.</exception>
      #if !DEBUG
      [MethodImpl(MethodImplOptions.NoInlining)]
      #endif
      private static HtmlAttributeDefinition Attribute(string name, WebBrowsers supportedWebBrowsers, string description = null)
      {
         if (String.IsNullOrWhiteSpace(name))
         {
            throw new ArgumentNullOrWhiteSpaceException("name");
         }
         if (globalAttributeList.Any(definition => definition.Name == name))
         {
            throw new ArgumentException("An HTML tag attribute with the specified name: '" + name + "' already exists.");
         }
         var newDefinition = new HtmlAttributeDefinition(name, supportedWebBrowsers, description);
         globalAttributeList.Add(newDefinition);
         return newDefinition;
      }

      /// <summary>
      /// Verifies that all tag, attribute and event definitions are locked.
      /// </summary>
      /// <exception cref="System.Exception">A definition is not locked.</exception>
      #if !DEBUG
      [MethodImpl(MethodImplOptions.NoInlining)]
      #endif
      private static void VerifyAllLocked()
      {
         foreach (HtmlTagDefinition definition in Tags)
         {
            if (!definition.Locked)
            {
               throw new Exception("Html tag definition: '" + definition.Name + "' is not locked.");
            }
            foreach (HtmlAttributeDefinition attributeDefinition in definition.Attributes)
            {
               if (!attributeDefinition.Locked)
               {
                  throw new Exception("Html tag attribute definition: '" + attributeDefinition.Name + "' is not locked.");
               }
            }
         }
         foreach (HtmlAttributeDefinition definition in globalAttributeList)
         {
            if (!definition.Locked)
            {
               throw new Exception("Html attribute definition: '" + definition.Name + "' is not locked.");
            }
         }
         foreach (HtmlEventDefinition definition in globalEventList)
         {
            if (!definition.Locked)
            {
               throw new Exception("Html event definition: '" + definition.Name + "' is not locked.");
            }
         }
      }

      #endregion

   }
}
