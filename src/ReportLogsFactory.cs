/*
 * Tracks which dates have been uploaded for purchase records, sale records and storages, as Date
 * elements under one section element per kind in ReportLogs.xml. Every call loads the file anew
 * and Append saves at once, so separate instances and restarts share one history. The file and its
 * three section elements must already exist.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;

namespace FDSMS.DTS.ReportLogs
{
    /// <summary>
    /// 上报历史记录,保存在程序目录下的ReportLogs.xml中
    /// </summary>
    public class ReportLogsFactory
    {
        /// <summary>
        /// Resolved against the start-up folder, not the current directory.
        /// </summary>
        private string LogPath = Application.StartupPath + @"\ReportLogs.xml";

        public List<string> GetPurchaseRecordsList()
        {
            return GetList("PurchaseRecords");
        }

        public List<string> GetStoragesList()
        {
            return GetList("Storages");
        }

        /// <summary>
        /// Uses an exact string match, so callers must pass dates in the same format they were
        /// appended with.
        /// </summary>
        public bool PurchaseRecordsExists(string ImportDate)
        {
            return GetList("PurchaseRecords").Contains(ImportDate);
        }

        public bool SaleRecordsExists(string ImportDate)
        {
            return GetList("SaleRecords").Contains(ImportDate);
        }

        public bool StoragesExists(string ImportDate)
        {
            return GetList("Storages").Contains(ImportDate);
        }

        public void PurchaseRecordsAppend(string ImportDate)
        {
            Append("PurchaseRecords", ImportDate);
        }

        public void SaleRecordsAppend(string ImportDate)
        {
            Append("SaleRecords", ImportDate);
        }

        public void StoragesAppend(string ImportDate)
        {
            Append("Storages", ImportDate);
        }

        /// <summary>
        /// A missing section yields an empty list, since SelectNodes then matches nothing; a
        /// missing file throws from Load.
        /// </summary>
        private List<string> GetList(string Section)
        {
            XmlDocument xd = new XmlDocument();
            xd.Load(LogPath);
            List<string> list = new List<string>();
            foreach (XmlNode node in xd.SelectNodes("//ReportLogs/" + Section + "/Date"))
            {
                list.Add(node.InnerText);
            }
            return list;
        }

        /// <summary>
        /// A duplicate returns before Save, so appending the same date twice leaves one Date
        /// element and the file untouched. A missing section leaves section null, and the loop then
        /// throws NullReferenceException.
        /// </summary>
        private void Append(string Section, string ImportDate)
        {
            XmlDocument xd = new XmlDocument();
            xd.Load(LogPath);
            XmlNode section = xd.SelectSingleNode("//ReportLogs/" + Section);
            foreach (XmlNode node in section.SelectNodes("Date"))
            {
                if (node.InnerText == ImportDate)
                {
                    return;
                }
            }
            // New dates go at the end, so GetList returns them in append order.
            section.AppendChild(xd.CreateElement("Date")).InnerText = ImportDate;
            xd.Save(LogPath);
        }
    }
}
