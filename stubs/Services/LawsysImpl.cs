// Stand-in for the customer's contract-law server: keeps each submitted contract as LawContracts/<id>.xml
// in the host's working folder.
using System.IO;
using System.Web.Services;
using System.Xml.Linq;

namespace Stubs.Law
{
    public class ContractResponse
    {
        public int success = 1;
        public string message = "";
        public string errcode = "";
    }

    [WebService(Namespace = "http://law.example/")]
    public class LawsysImpl : WebService
    {
        [WebMethod]
        public ContractResponse contractManger(string id, string systemID, string contracted, string contractName, string contractTypeID,
            string account, string firstPartyID, string firstPartyName, string secondPartyID, string secondPartyName,
            string mainContractID, string mainContractName, string time, string writeUnitID, string writeDepID,
            string writer, string assumeUnit, string assumeDep, string contractDoc, string remark)
        {
            if (string.IsNullOrEmpty(id) || string.IsNullOrEmpty(contractName))
            {
                return new ContractResponse { success = 0, errcode = "1", message = "合同编号或名称为空" };
            }
            Directory.CreateDirectory("LawContracts");
            new XElement("contract", new XAttribute("id", id), new XElement("systemID", systemID), new XElement("contracted", contracted),
                new XElement("contractName", contractName), new XElement("contractTypeID", contractTypeID), new XElement("account", account),
                new XElement("firstPartyID", firstPartyID), new XElement("firstPartyName", firstPartyName), new XElement("secondPartyID", secondPartyID),
                new XElement("secondPartyName", secondPartyName), new XElement("mainContractID", mainContractID), new XElement("mainContractName", mainContractName),
                new XElement("time", time), new XElement("writeUnitID", writeUnitID), new XElement("writeDepID", writeDepID), new XElement("writer", writer),
                new XElement("assumeUnit", assumeUnit), new XElement("assumeDep", assumeDep), new XElement("contractDoc", contractDoc), new XElement("remark", remark))
                .Save(Path.Combine("LawContracts", Path.GetFileName(id) + ".xml"));
            return new ContractResponse();
        }
    }
}
