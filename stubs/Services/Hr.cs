// Stand-in for the customer's HR server: departments, persons and units read from App_Data/hr.xml.
using System;
using System.IO;
using System.Linq;
using System.Web.Services;
using System.Xml.Serialization;

namespace Stubs.Hr
{
    public class Record
    {
        public string id;
        public string name;
        public DateTime time;
    }

    public class Depart : Record { }

    public class Person : Record
    {
        public string departId;
    }

    public class Unit : Record { }

    public class HrData
    {
        public Depart[] departs;
        public Person[] persons;
        public Unit[] units;
    }

    public class BaseResponse
    {
        public string success = "1";
        public string message;
        public string errcode;
    }

    public class DepartsResponse : BaseResponse { public Depart[] departs; }
    public class DepartResponse : BaseResponse { public Depart depart; }
    public class PersonsResponse : BaseResponse { public Person[] persons; }
    public class PersonResponse : BaseResponse { public Person person; }
    public class UnitsResponse : BaseResponse { public Unit[] units; }
    public class UnitResponse : BaseResponse { public Unit unit; }
    public class CountResponse : BaseResponse { public int count; }

    [WebService(Namespace = "http://hr.example/")]
    public class HrService : WebService
    {
        private HrData Data()
        {
            using (Stream file = File.OpenRead(Server.MapPath("~/App_Data/hr.xml")))
            {
                return (HrData)new XmlSerializer(typeof(HrData)).Deserialize(file);
            }
        }

        private static T[] Since<T>(T[] records, DateTime time, bool timeSpecified) where T : Record
        {
            return records.Where(r => !timeSpecified || r.time >= time).ToArray();
        }

        private static R ById<T, R>(T[] records, string id, Action<R, T> set) where T : Record where R : BaseResponse, new()
        {
            R response = new R();
            T record = records.FirstOrDefault(r => r.id == id);
            if (record == null)
            {
                response.success = "0";
                response.errcode = "404";
                response.message = "不存在: " + id;
            }
            else
            {
                set(response, record);
            }
            return response;
        }

        [WebMethod]
        public DepartsResponse getAllDepart() { return new DepartsResponse { departs = Data().departs }; }

        [WebMethod]
        public UnitsResponse getAllUnit() { return new UnitsResponse { units = Data().units }; }

        [WebMethod]
        public DepartResponse getDepartById(string id) { return ById<Depart, DepartResponse>(Data().departs, id, (r, d) => r.depart = d); }

        [WebMethod]
        public DepartsResponse getDeparts(DateTime time, bool timeSpecified) { return new DepartsResponse { departs = Since(Data().departs, time, timeSpecified) }; }

        [WebMethod]
        public PersonsResponse getPerson(DateTime time, bool timeSpecified) { return new PersonsResponse { persons = Since(Data().persons, time, timeSpecified) }; }

        [WebMethod]
        public PersonResponse getPersonById(string id) { return ById<Person, PersonResponse>(Data().persons, id, (r, p) => r.person = p); }

        [WebMethod]
        public CountResponse getPersonCount() { return new CountResponse { count = Data().persons.Length }; }

        [WebMethod]
        public PersonsResponse getPersons(int start, bool startSpecified, int max, bool maxSpecified)
        {
            return new PersonsResponse { persons = Data().persons.Skip(start).Take(maxSpecified ? max : int.MaxValue).ToArray() };
        }

        [WebMethod]
        public UnitResponse getUnitById(string id) { return ById<Unit, UnitResponse>(Data().units, id, (r, u) => r.unit = u); }

        [WebMethod]
        public UnitsResponse getUnits(DateTime time, bool timeSpecified) { return new UnitsResponse { units = Since(Data().units, time, timeSpecified) }; }
    }
}
