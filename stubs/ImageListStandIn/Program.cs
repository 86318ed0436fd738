// Stands in for the image-list SOAP service swListaImagenesJato.asmx (operation F_ListaImagen) that
// DaoVehiculosPaisano.F_ListadoImagenes calls through src/DAO/ServiceReference1; the real service can't be had here.
// Usage: dotnet ImageListStandIn.dll <port>   (listens on http://127.0.0.1:<port>/)
// - A SOAP 1.1 F_ListaImagen request (any path) is answered with a DataSet whose first table, "Imagenes"
//   (column Imagen), lists the images held for pIdJato; an id it holds nothing for gives an empty table.
// - POST /imagenes?pIdJato=<id>&imagen=<name> holds one more image for that id (how the tests register images).
using System.Collections.Concurrent;
using System.Data;
using System.Net;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

const string Soap = "http://schemas.xmlsoap.org/soap/envelope/";
var imagenes = new ConcurrentDictionary<string, ConcurrentQueue<string>>();
var listener = new HttpListener();
listener.Prefixes.Add($"http://127.0.0.1:{args[0]}/");
listener.Start();
while (true)
{
    HttpListenerContext ctx = listener.GetContext();
    try
    {
        if (ctx.Request.Url.AbsolutePath == "/imagenes")
        {
            imagenes.GetOrAdd(ctx.Request.QueryString["pIdJato"], _ => new ConcurrentQueue<string>()).Enqueue(ctx.Request.QueryString["imagen"]);
            ctx.Response.StatusCode = 204;
            continue;
        }
        XElement peticion = XDocument.Load(ctx.Request.InputStream).Descendants().FirstOrDefault(e => e.Name.LocalName == "F_ListaImagen");
        if (peticion == null)
        {
            throw new InvalidOperationException("only F_ListaImagen is offered");
        }
        string idJato = peticion.Elements().FirstOrDefault(e => e.Name.LocalName == "pIdJato")?.Value ?? "";
        DataSet ds = new DataSet();
        DataTable tabla = ds.Tables.Add("Imagenes");
        tabla.Columns.Add("Imagen", typeof(string));
        foreach (string imagen in imagenes.TryGetValue(idJato, out var lista) ? lista : Enumerable.Empty<string>())
        {
            tabla.Rows.Add(imagen);
        }
        string ns = peticion.Name.NamespaceName;
        Responder(ctx, 200, w =>
        {
            w.WriteStartElement("F_ListaImagenResponse", ns);
            w.WriteStartElement("F_ListaImagenResult", ns);
            ((IXmlSerializable)ds).WriteXml(w);
            w.WriteEndElement();
            w.WriteEndElement();
        });
    }
    catch (Exception e)
    {
        Responder(ctx, 500, w =>
        {
            w.WriteStartElement("soap", "Fault", Soap);
            w.WriteElementString("faultcode", "soap:Server");
            w.WriteElementString("faultstring", e.Message);
            w.WriteEndElement();
        });
    }
    finally
    {
        ctx.Response.Close();
    }
}

static void Responder(HttpListenerContext ctx, int estado, Action<XmlWriter> cuerpo)
{
    MemoryStream ms = new MemoryStream();
    using (XmlWriter w = XmlWriter.Create(ms, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
    {
        w.WriteStartElement("soap", "Envelope", Soap);
        w.WriteStartElement("soap", "Body", Soap);
        cuerpo(w);
        w.WriteEndElement();
        w.WriteEndElement();
    }
    ctx.Response.StatusCode = estado;
    ctx.Response.ContentType = "text/xml; charset=utf-8";
    ctx.Response.OutputStream.Write(ms.ToArray());
}
