// Stand-in for the platform's storage serial numbers: each item's last number in the table item_serial
// (stubs/platform.sql), on the session's connection.
using System;
using System.Collections.Generic;
using NGDataParameter = NG.Data.DB.NGDataParameter;
using NG.UP.DataServices;
using Psoft.DemoInterface.StorageManage;

namespace Psoft.DemoInterface.StorageManage
{
    /// <summary>An item and how many serial numbers it needs.</summary>
    public class DVO_SerialStru
    {
        public string ItemNo;

        public int Count;
    }
}

namespace Psoft.DemoFacade.StorageManage
{
    public class SerialCodeService
    {
        /// <summary>New serial numbers (item-number), continuing each item's last number.</summary>
        public string[] CreateNewSerial(DVO_SerialStru[] serials)
        {
            List<string> created = new List<string>();
            foreach (DVO_SerialStru serial in serials)
            {
                long last = Convert.ToInt64(DbHelper.SessionScalar(
                    "insert into item_serial (itemno, last_no) values (@itemno, 0) on duplicate key update last_no = last_no;" +
                    " update item_serial set last_no = last_no + @count where itemno = @itemno; select last_no from item_serial where itemno = @itemno",
                    new NGDataParameter("itemno", serial.ItemNo), new NGDataParameter("count", serial.Count)));
                for (long number = last - serial.Count + 1; number <= last; number++)
                {
                    created.Add(serial.ItemNo + "-" + number.ToString("000000"));
                }
            }
            return created.ToArray();
        }

        public bool JudgeItemManagerBySerial(string itemno)
        {
            return Convert.ToString(DbHelper.SessionScalar("select serial_flag from item_serial where itemno = @itemno", new NGDataParameter("itemno", itemno))) == "1";
        }
    }
}
