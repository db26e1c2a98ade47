// 药品监管局数据上报Web服务的客户端代理(SOAP 1.1, document/literal),按Web引用生成的形式编写。
using System;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Threading;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace FDSMS.DTS.Import
{
    [WebServiceBinding(Name = "FDAServiceSoap", Namespace = "http://tempuri.org/")]
    public partial class FDAService : SoapHttpClientProtocol
    {
        /// <summary>
        /// Each callback is created on the first async call of its operation and then reused;
        /// InvokeAsync hands it the InvokeCompletedEventArgs when the call ends.
        /// </summary>
        private SendOrPostCallback PurchaseRecordsImportOperationCompleted;
        private SendOrPostCallback SaleRecordsImportOperationCompleted;
        private SendOrPostCallback StoragesImportOperationCompleted;

        /// <summary>
        /// The endpoint comes from the FDAService key in appSettings. With no such key, the proxy
        /// targets the local default on port 8080. Url can still be changed on the instance before
        /// any call.
        /// </summary>
        public FDAService()
        {
            this.Url = ConfigurationManager.AppSettings["FDAService"] ?? "http://localhost:8080/FDAService.asmx";
        }

        /// <summary>
        /// Raised when the matching Async call completes. InvokeAsync posts the completion through
        /// the synchronization context that was current at the call, so a handler attached from a
        /// form runs on that form's thread.
        /// </summary>
        public event PurchaseRecordsImportCompletedEventHandler PurchaseRecordsImportCompleted;
        public event SaleRecordsImportCompletedEventHandler SaleRecordsImportCompleted;
        public event StoragesImportCompletedEventHandler StoragesImportCompleted;

        /// <summary>
        /// With Wrapped and Literal, the arguments go out as child elements named after the
        /// parameters, inside a Login element in the tempuri namespace. Renaming UserID or Password
        /// therefore changes the request. A SOAP fault from the service is thrown to the caller as
        /// a SoapException.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/Login", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public UnitInfo Login(string UserID, string Password)
        {
            object[] results = this.Invoke("Login", new object[] { UserID, Password });
            // Invoke returns the response values with the return value first; here it is
            // deserialized as UnitInfo.
            return (UnitInfo)results[0];
        }

        /// <summary>
        /// XmlSerializer writes the DataSet together with its schema, so the service receives the
        /// table layout as well as the rows. TableName is sent as a separate string element.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/PurchaseRecordsImport", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int PurchaseRecordsImport(string UserID, string UnitID, DateTime ImportDate, DataSet ds, string TableName)
        {
            // Invoke maps this array onto the method's parameters by position, so the order here
            // must match the signature.
            object[] results = this.Invoke("PurchaseRecordsImport", new object[] { UserID, UnitID, ImportDate, ds, TableName });
            return (int)results[0];
        }

        /// <summary>
        /// Returns at once. The outcome arrives through PurchaseRecordsImportCompleted, whose event
        /// args carry the error, the cancel flag and the ImportDate passed here, but not the
        /// service's int.
        /// </summary>
        public void PurchaseRecordsImportAsync(string UserID, string UnitID, DateTime ImportDate, DataSet ds, string TableName)
        {
            if (this.PurchaseRecordsImportOperationCompleted == null)
            {
                this.PurchaseRecordsImportOperationCompleted = new SendOrPostCallback(this.OnPurchaseRecordsImportOperationCompleted);
            }
            // ImportDate also travels as the user state, so the completed handler logs the day that
            // was sent.
            this.InvokeAsync("PurchaseRecordsImport", new object[] { UserID, UnitID, ImportDate, ds, TableName }, this.PurchaseRecordsImportOperationCompleted, ImportDate);
        }

        /// <summary>
        /// arg is the InvokeCompletedEventArgs from InvokeAsync. If nobody has subscribed, the
        /// completion is dropped, including any error.
        /// </summary>
        private void OnPurchaseRecordsImportOperationCompleted(object arg)
        {
            if (this.PurchaseRecordsImportCompleted != null)
            {
                this.PurchaseRecordsImportCompleted(this, new PurchaseRecordsImportCompletedEventArgs((InvokeCompletedEventArgs)arg));
            }
        }

        [SoapDocumentMethod("http://tempuri.org/SaleRecordsImport", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int SaleRecordsImport(string UserID, string UnitID, DateTime ImportDate, DataSet ds, string TableName)
        {
            object[] results = this.Invoke("SaleRecordsImport", new object[] { UserID, UnitID, ImportDate, ds, TableName });
            return (int)results[0];
        }

        public void SaleRecordsImportAsync(string UserID, string UnitID, DateTime ImportDate, DataSet ds, string TableName)
        {
            if (this.SaleRecordsImportOperationCompleted == null)
            {
                this.SaleRecordsImportOperationCompleted = new SendOrPostCallback(this.OnSaleRecordsImportOperationCompleted);
            }
            // Same flow as the purchase upload, completing through SaleRecordsImportCompleted with
            // ImportDate as UserState.
            this.InvokeAsync("SaleRecordsImport", new object[] { UserID, UnitID, ImportDate, ds, TableName }, this.SaleRecordsImportOperationCompleted, ImportDate);
        }

        private void OnSaleRecordsImportOperationCompleted(object arg)
        {
            if (this.SaleRecordsImportCompleted != null)
            {
                this.SaleRecordsImportCompleted(this, new SaleRecordsImportCompletedEventArgs((InvokeCompletedEventArgs)arg));
            }
        }

        /// <summary>
        /// Unlike the two record imports, no ImportDate is sent, so the request has four child
        /// elements.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/StoragesImport", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int StoragesImport(string UserID, string UnitID, DataSet ds, string TableName)
        {
            object[] results = this.Invoke("StoragesImport", new object[] { UserID, UnitID, ds, TableName });
            return (int)results[0];
        }

        public void StoragesImportAsync(string UserID, string UnitID, DataSet ds, string TableName)
        {
            if (this.StoragesImportOperationCompleted == null)
            {
                this.StoragesImportOperationCompleted = new SendOrPostCallback(this.OnStoragesImportOperationCompleted);
            }
            // UserState is null here, so StoragesImportCompleted handlers get no date back from
            // their event args.
            this.InvokeAsync("StoragesImport", new object[] { UserID, UnitID, ds, TableName }, this.StoragesImportOperationCompleted, null);
        }

        private void OnStoragesImportOperationCompleted(object arg)
        {
            if (this.StoragesImportCompleted != null)
            {
                this.StoragesImportCompleted(this, new StoragesImportCompletedEventArgs((InvokeCompletedEventArgs)arg));
            }
        }
    }

    /// <summary>
    /// XmlSerializer fills UnitID and UnitName from elements of the same names in the tempuri
    /// namespace, which makes these public field names part of the wire format.
    /// </summary>
    [XmlType(Namespace = "http://tempuri.org/")]
    public class UnitInfo
    {
        public string UnitID;
        public string UnitName;
    }

    public delegate void PurchaseRecordsImportCompletedEventHandler(object sender, PurchaseRecordsImportCompletedEventArgs e);
    public delegate void SaleRecordsImportCompletedEventHandler(object sender, SaleRecordsImportCompletedEventArgs e);
    public delegate void StoragesImportCompletedEventHandler(object sender, StoragesImportCompletedEventArgs e);

    /// <summary>
    /// 三个上报操作的完成参数,上报失败时Error为服务端返回的异常。
    /// </summary>
    public class ImportCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Copies only Error, Cancelled and UserState from the invoke result. The Results array is
        /// not carried over, so handlers of all three events cannot read the service's return
        /// value.
        /// </summary>
        internal ImportCompletedEventArgs(InvokeCompletedEventArgs e) : base(e.Error, e.Cancelled, e.UserState) { }
    }

    public class PurchaseRecordsImportCompletedEventArgs : ImportCompletedEventArgs
    {
        internal PurchaseRecordsImportCompletedEventArgs(InvokeCompletedEventArgs e) : base(e) { }
    }

    public class SaleRecordsImportCompletedEventArgs : ImportCompletedEventArgs
    {
        internal SaleRecordsImportCompletedEventArgs(InvokeCompletedEventArgs e) : base(e) { }
    }

    public class StoragesImportCompletedEventArgs : ImportCompletedEventArgs
    {
        internal StoragesImportCompletedEventArgs(InvokeCompletedEventArgs e) : base(e) { }
    }
}
