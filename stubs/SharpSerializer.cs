// A small working replacement for the SharpSerializer library (Polenter.Serialization), which no
// package registry here serves: only what XMLManager calls. .NET's XmlSerializer does the real
// work; the replacement only adds the object's type to the document, so that it reads back alone.
using System;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace Polenter.Serialization
{
	public class SharpSerializer
	{
		/// <summary>
		/// Writes data as an XML document whose root carries its type; the stream stays open.
		/// </summary>
		public void Serialize(object data, Stream stream)
		{
			XDocument document = new XDocument();
			using (XmlWriter writer = document.CreateWriter())
				new XmlSerializer(data.GetType()).Serialize(writer, data);
			document.Root.SetAttributeValue("type", data.GetType().AssemblyQualifiedName);
			document.Save(stream);
		}

		/// <summary>
		/// Reads a document that Serialize wrote back into an object of its type; other text throws.
		/// </summary>
		public object Deserialize(Stream stream)
		{
			XDocument document = XDocument.Load(stream);
			Type type = Type.GetType((string)document.Root.Attribute("type"), true);
			using (XmlReader reader = document.CreateReader())
				return new XmlSerializer(type).Deserialize(reader);
		}
	}
}

// The library's other namespaces, which XMLManager names in its using directives.
namespace Polenter.Serialization.Advanced { }
namespace Polenter.Serialization.Advanced.Binary { }
namespace Polenter.Serialization.Advanced.Serializing { }
namespace Polenter.Serialization.Core { }
namespace Polenter.Serialization.Serializing { }
