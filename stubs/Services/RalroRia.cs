// Stand-in for the customer's materials server: out-stock material rows per accounting span, read from
// App_Data/materials.xml.
using System.IO;
using System.Linq;
using System.Web.Services;
using System.Xml.Serialization;

namespace Stubs.Materials
{
    public class Result
    {
        public bool Success = true;
        public string Message;
        public int Count;
    }

    public class Material
    {
        public string SpanCode;
        public string Code;
        public string Name;
        public string Spec;
        public string Unit;
        public decimal Quantity;
    }

    public class OutStockMaterialDataResult : Result
    {
        public Material[] Materials;
    }

    [WebService(Namespace = "http://supplier.example/")]
    public class RalroRia : WebService
    {
        private Material[] Span(string spanCode)
        {
            using (Stream file = File.OpenRead(Server.MapPath("~/App_Data/materials.xml")))
            {
                return ((Material[])new XmlSerializer(typeof(Material[])).Deserialize(file)).Where(m => m.SpanCode == spanCode).ToArray();
            }
        }

        [WebMethod]
        public OutStockMaterialDataResult GetProjectOutStockMaterialData(string spanCode, int start, int max)
        {
            Material[] rows = Span(spanCode);
            return new OutStockMaterialDataResult { Count = rows.Length, Materials = rows.Skip(start).Take(max).ToArray() };
        }

        [WebMethod]
        public Result GetSpanMaterialCount(string spanCode)
        {
            return new Result { Count = Span(spanCode).Length };
        }
    }
}
