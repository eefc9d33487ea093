using System.IO;
using System.Xml;
using DataPopulation.wsResource;
using DataPopulation.wsProject;

namespace DataPopulation
{
	//##########################################################################
	//#                              Helper                                    #
	//##########################################################################

	/// <summary>
	/// The web-service proxies and the name helpers that the dialogs share.
	/// </summary>
	internal static class Helper
	{
		/// <summary>
		/// The PWA site's Resource and Project services; Program points them at the site.
		/// </summary>
		public static Resource resource = new Resource();
		public static Project project = new Project();

		//*************************************************************************
		//*                              GetDigits                                *
		//*************************************************************************

		/// <summary>
		/// The number as text, zero-padded to numDigits digits: 7 and 5 give "00007".
		/// </summary>
		public static string GetDigits(int num, int numDigits)
		{
			return num.ToString("D" + numDigits);
		}

		//*************************************************************************
		//*                              GetResourceFilter                        *
		//*************************************************************************

		/// <summary>
		/// The ReadResources filter that asks for RES_UID and RES_NAME of the resources whose
		/// RES_NAME begins with the prefix.
		/// </summary>
		public static string GetResourceFilter(string prefix)
		{
			StringWriter		sw = new StringWriter();
			XmlWriterSettings	settings = new XmlWriterSettings();

			settings.OmitXmlDeclaration = true;
			using(XmlWriter w = XmlWriter.Create(sw, settings))
			{
				w.WriteStartElement("Filter");
				w.WriteAttributeString("filterTableName", "Resources");
				w.WriteStartElement("Fields");
				foreach(string field in new string[] {"RES_UID", "RES_NAME"})
				{
					w.WriteStartElement("Field");
					w.WriteAttributeString("tableName", "Resources");
					w.WriteAttributeString("fieldName", field);
					w.WriteEndElement();
				}
				w.WriteEndElement();
				w.WriteStartElement("Criteria");
				w.WriteStartElement("FieldOperator");
				w.WriteAttributeString("fieldOperationType", "BeginsWith");
				w.WriteStartElement("Field");
				w.WriteAttributeString("tableName", "Resources");
				w.WriteAttributeString("fieldName", "RES_NAME");
				w.WriteEndElement();
				w.WriteElementString("Operand", prefix);
				w.WriteEndElement();
				w.WriteEndElement();
				w.WriteEndElement();
			}
			return sw.ToString();
		}
	}
}
