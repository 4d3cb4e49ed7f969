/*
 * Holds the raw XML documents of a response in the order they were added. Typed subclasses add a
 * deserialized value and an error notification that only this assembly can set.
 */
using Raldatec.EP2.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Raldatec.EP2.Client.GenericClientInterface
{
   public class Response
   {
      public List<XDocument> Xmls { get; private set; } = new List<XDocument>();

      public Response()
      {
      }

      public Response(XDocument message)
      {
         Xmls.Add(message);
      }

      public Response(string message)
      {
         // XDocument.Parse throws on malformed text, so such a string never reaches Xmls.
         Xmls.Add(XDocument.Parse(message));
      }

      public XDocument LastResponseXml
      {
         get
         {
            // The last document added, or null when Xmls is empty, as it is after the
            // parameterless constructor.
            return Xmls.LastOrDefault();
         }
      }
   }

   public abstract class TypedResponse : Response
   {
      public ErrorNotification ErrorNotification { get; internal set; }

      protected TypedResponse() { }

      protected TypedResponse(string message) : base(message) { }

      protected TypedResponse(XDocument message) : base(message) { }
   }

   public class TypedResponse<T> : TypedResponse
   {
      public T Typed { get; internal set; }

      public TypedResponse() { }

      public TypedResponse(T typed, string message) : base(message)
      {
         Typed = typed;
      }
      public TypedResponse(T typed, XDocument message) : base(message)
      {
         Typed = typed;
      }
   }
}
