// PwaServer: a small stand-in for a PWA site's PSI Resource and Project SOAP services, which can't
// be had here. It serves /<site>/_vti_bin/psi/resource.asmx and project.asmx on a loopback port,
// keeps resources (RES_UID, RES_NAME, CHECKED_OUT) and projects (PROJ_UID, PROJ_NAME) in an XML
// data file, writes the file back after each change, and answers the calls of DataPopulation's
// proxies: ReadResources, CheckOutResources, DeleteResources, CheckInResources, ReadProjectStatus
// and QueueDeleteProjects. A refused call answers with a SOAP fault.
//
// Usage: mono PwaServer.exe <port> <data file>
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

namespace PwaServer
{
	class Program
	{
		const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
		const string ResourceNs = "http://schemas.microsoft.com/office/project/server/webservices/Resource/";
		const string ProjectNs = "http://schemas.microsoft.com/office/project/server/webservices/Project/";

		static DataSet data;
		static string dataFile;

		static void Main(string[] args)
		{
			if(args.Length != 2)
			{
				Console.Error.WriteLine("Usage: PwaServer.exe <port> <data file>");
				Environment.Exit(2);
			}
			dataFile = args[1];
			data = new DataSet("PwaData");
			DataTable res = data.Tables.Add("Resource");
			res.Columns.Add("RES_UID", typeof(Guid));
			res.Columns.Add("RES_NAME", typeof(string));
			res.Columns.Add("CHECKED_OUT", typeof(bool)).DefaultValue = false;
			DataTable proj = data.Tables.Add("Project");
			proj.Columns.Add("PROJ_UID", typeof(Guid));
			proj.Columns.Add("PROJ_NAME", typeof(string));
			data.ReadXml(dataFile, XmlReadMode.IgnoreSchema);
			data.AcceptChanges();

			// No authentication scheme is set, so requests are answered without checking the
			// proxies' credentials, unlike a PWA site, which authenticates its callers.
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
			listener.Prefixes.Add("http://localhost:" + args[0] + "/");
			listener.Start();
			Console.WriteLine("PwaServer listening on http://127.0.0.1:" + args[0] + "/");
			while(true)
				Handle(listener.GetContext());
		}

		static void Handle(HttpListenerContext ctx)
		{
			string path = ctx.Request.Url.AbsolutePath.ToLowerInvariant();
			string ns = path.EndsWith("/_vti_bin/psi/resource.asmx") ? ResourceNs :
				path.EndsWith("/_vti_bin/psi/project.asmx") ? ProjectNs : null;
			if(ns == null || ctx.Request.HttpMethod != "POST")
			{
				ctx.Response.StatusCode = 404;
				ctx.Response.Close();
				return;
			}

			XmlDocument request = new XmlDocument();
			request.Load(ctx.Request.InputStream);
			XmlElement call = (XmlElement)request.GetElementsByTagName("Body", SoapNs)[0].FirstChild;
			DataSet result = null;
			string fault = null;
			try
			{
				if(call.NamespaceURI != ns)
					throw new InvalidOperationException("Unknown operation " + call.LocalName + ".");
				switch(call.LocalName)
				{
					case "ReadResources":
						result = ReadResources(Param(call, "xmlFilter").InnerText);
						break;
					case "CheckOutResources":
						SetCheckedOut(Uids(call, "resourceUids"), true);
						break;
					case "DeleteResources":
						DeleteResources(Uids(call, "resourceUids"));
						break;
					case "CheckInResources":
						SetCheckedOut(Uids(call, "resourceUids"), false);
						break;
					// The dataStore and projType arguments are ignored; the real service reads the
					// store and project type they name.
					case "ReadProjectStatus":
						result = ReadProjectStatus(new Guid(Param(call, "projGuid").InnerText),
							Param(call, "projName").InnerText);
						break;
					// Deletes at once and answers when done, ignoring jobUid, deleteWSSSite and
					// deleteAllVersions; the real service only queues a job, so a failed deletion
					// there does not come back as a fault of this call.
					case "QueueDeleteProjects":
						foreach(DataRow r in Find("Project", "PROJ_UID", Uids(call, "projectUids")))
							r.Delete();
						break;
					default:
						throw new InvalidOperationException("Unknown operation " + call.LocalName + ".");
				}
				if(data.HasChanges())
				{
					data.AcceptChanges();
					data.WriteXml(dataFile);
				}
			}
			catch(Exception ex)
			{
				data.RejectChanges();
				fault = ex.Message;
			}
			Reply(ctx, ns, call.LocalName, result, fault);
		}

		static XmlElement Param(XmlElement call, string name)
		{
			foreach(XmlNode n in call.ChildNodes)
				if(n.LocalName == name)
					return (XmlElement)n;
			throw new ArgumentException("Parameter " + name + " is missing.");
		}

		static Guid[] Uids(XmlElement call, string name)
		{
			XmlNodeList items = Param(call, name).SelectNodes("*");
			Guid[] uids = new Guid[items.Count];
			for(int i = 0; i < items.Count; i++)
				uids[i] = new Guid(items[i].InnerText);
			return uids;
		}

		// The rows with these uids; an unknown uid refuses the whole call.
		static DataRow[] Find(string table, string uidColumn, Guid[] uids)
		{
			DataRow[] rows = new DataRow[uids.Length];
			for(int i = 0; i < uids.Length; i++)
			{
				foreach(DataRow r in data.Tables[table].Rows)
					if(r.RowState != DataRowState.Deleted && (Guid)r[uidColumn] == uids[i])
						rows[i] = r;
				if(rows[i] == null)
					throw new ArgumentException(table + " " + uids[i] + " does not exist.");
			}
			return rows;
		}

		static void SetCheckedOut(Guid[] uids, bool checkedOut)
		{
			foreach(DataRow r in Find("Resource", "RES_UID", uids))
			{
				if(checkedOut && Equals(r["CHECKED_OUT"], true))
					throw new InvalidOperationException("Resource " + r["RES_NAME"] + " is already checked out.");
				r["CHECKED_OUT"] = checkedOut;
			}
		}

		static void DeleteResources(Guid[] uids)
		{
			foreach(DataRow r in Find("Resource", "RES_UID", uids))
			{
				if(!Equals(r["CHECKED_OUT"], true))
					throw new InvalidOperationException("Resource " + r["RES_NAME"] + " is not checked out.");
				r.Delete();
			}
		}

		// The filter names the fields to return and BeginsWith criteria, as Helper.GetResourceFilter
		// writes it.
		static DataSet ReadResources(string xmlFilter)
		{
			XmlDocument filter = new XmlDocument();
			filter.LoadXml(xmlFilter);
			DataTable source = data.Tables["Resource"];
			DataSet reply = new DataSet("ResourceDataSet");
			reply.Namespace = "http://schemas.microsoft.com/office/project/server/webservices/ResourceDataSet/";
			DataTable t = reply.Tables.Add("Resources");
			foreach(XmlElement f in filter.SelectNodes("/Filter/Fields/Field"))
				t.Columns.Add(f.GetAttribute("fieldName"), source.Columns[f.GetAttribute("fieldName")].DataType);
			List<KeyValuePair<string, string>> beginsWith = new List<KeyValuePair<string, string>>();
			// Only BeginsWith criteria are honoured; any other operator in the filter is ignored
			// and so matches every row, unlike the real filter.
			foreach(XmlElement op in filter.SelectNodes("/Filter/Criteria//FieldOperator[@fieldOperationType='BeginsWith']"))
				beginsWith.Add(new KeyValuePair<string, string>(((XmlElement)op.SelectSingleNode("Field")).GetAttribute("fieldName"),
					op.SelectSingleNode("Operand").InnerText));
			foreach(DataRow r in source.Rows)
			{
				bool match = true;
				foreach(KeyValuePair<string, string> criterion in beginsWith)
					match &= r[criterion.Key].ToString().StartsWith(criterion.Value, StringComparison.OrdinalIgnoreCase);
				if(!match)
					continue;
				DataRow row = t.NewRow();
				foreach(DataColumn c in t.Columns)
					row[c] = r[c.ColumnName];
				t.Rows.Add(row);
			}
			return reply;
		}

		// The empty uid and name read every project.
		static DataSet ReadProjectStatus(Guid projGuid, string projName)
		{
			DataSet reply = new DataSet("ProjectDataSet");
			reply.Namespace = "http://schemas.microsoft.com/office/project/server/webservices/ProjectDataSet/";
			DataTable t = reply.Tables.Add("Project");
			t.Columns.Add("PROJ_UID", typeof(Guid));
			t.Columns.Add("PROJ_NAME", typeof(string));
			foreach(DataRow r in data.Tables["Project"].Rows)
				if((projGuid == Guid.Empty || (Guid)r["PROJ_UID"] == projGuid) &&
					(projName == "" || (string)r["PROJ_NAME"] == projName))
					t.Rows.Add(r["PROJ_UID"], r["PROJ_NAME"]);
			return reply;
		}

		static void Reply(HttpListenerContext ctx, string ns, string op, DataSet result, string fault)
		{
			MemoryStream body = new MemoryStream();
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Encoding = new UTF8Encoding(false);
			using(XmlWriter w = XmlWriter.Create(body, settings))
			{
				w.WriteStartElement("soap", "Envelope", SoapNs);
				w.WriteStartElement("soap", "Body", SoapNs);
				if(fault != null)
				{
					w.WriteStartElement("soap", "Fault", SoapNs);
					w.WriteElementString("faultcode", "soap:Server");
					w.WriteElementString("faultstring", fault);
					w.WriteElementString("detail", "");
					w.WriteEndElement();
				}
				else
				{
					w.WriteStartElement(op + "Response", ns);
					if(result != null)
					{
						result.AcceptChanges();
						w.WriteStartElement(op + "Result", ns);
						result.WriteXmlSchema(w);
						result.WriteXml(w, XmlWriteMode.DiffGram);
						w.WriteEndElement();
					}
					w.WriteEndElement();
				}
				w.WriteEndElement();
				w.WriteEndElement();
			}
			ctx.Response.StatusCode = fault != null ? 500 : 200;
			ctx.Response.ContentType = "text/xml; charset=utf-8";
			ctx.Response.ContentLength64 = body.Length;
			ctx.Response.OutputStream.Write(body.GetBuffer(), 0, (int)body.Length);
			ctx.Response.Close();
		}
	}
}
