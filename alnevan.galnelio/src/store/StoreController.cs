/*
 * Sends store commands through a CommandController and hands each reply to a caller-supplied
 * handler. Each public method builds a Store Command, adds its parameters, and creates a new
 * CommandController from the inherited Settings and State. It then passes a callback that runs
 * with the ExecuteResult. The four product methods share the same callback: on success, the text
 * of the "Products" element is decoded and read by a DataContractSerializer into a
 * List<ProductInfo>, and the DataResult then goes to processDataResult. RequestInstall returns no
 * data and hands its ExecuteResult to processResult.
 */
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.service;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.store.product;
using alnevan.galnelio.utility;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using System.Xml.Linq;


namespace alnevan.galnelio.store
{
    /// <summary>
    /// Holds no fields of its own; every call creates its own Command and CommandController, so
    /// calls share nothing but the inherited Settings and State.
    /// </summary>
    public class StoreController : alnevan.galnelio.controller.ControllerBase
    {
        /// <summary>
        /// Passes both arguments straight to ControllerBase; the methods below read them back
        /// through the inherited Settings and State.
        /// </summary>
        public StoreController(alnevan.galnelio.controller.ControllerSettings controllerSettings, alnevan.galnelio.controller.ControllerState state)
            : base(controllerSettings,state)
        { }

        /// <summary>
        /// Sends the command with no parameters; the handler receives the product list parsed from
        /// the reply.
        /// </summary>
        public void GetProducts(DataResultHandler<List<ProductInfo>> dataResultHandler)
        {
            Command getProducts = new Command(PlatformFeature.Store, StoreCommand.GetProducts);

            CommandController cc = new CommandController(Settings, State);
            // The handler is called from this callback, not before ExecuteCommand returns, so the
            // caller must not expect a result when GetProducts itself returns.
            cc.ExecuteCommand(getProducts, delegate(ExecuteResult executeResult)
            {
                // The DataResult is built from executeResult before the success check, so a failed
                // command still reaches the handler, with Result left unset.
                DataResult<List<ProductInfo>> dataResult = new DataResult<List<ProductInfo>>(executeResult);

                if (executeResult.CompletedWithoutErrors)
                {
                    // The product list arrives as escaped XML text inside the Products element, so
                    // its Value is passed through StringHelper.XmlDecode before it can be parsed.
                    XElement evaluateResult = executeResult.ResultXml.Element(XName.Get("Products"));

                    // DataContractSerializer reads from a stream, so the decoded string is turned
                    // into UTF-8 bytes and wrapped in a MemoryStream.
                    byte[] buffer = Encoding.UTF8.GetBytes(StringHelper.XmlDecode(evaluateResult.Value));

                    DataContractSerializer dcs = new DataContractSerializer(typeof(List<ProductInfo>));

                    using (MemoryStream ms = new MemoryStream(buffer))
                    {
                        // ReadObject yields an object, so the cast must match the type given to
                        // the serializer above.
                        var products = (List<ProductInfo>)dcs.ReadObject(ms);

                        dataResult.Result = products;
                    }
                }

                // Reached on both success and failure, so the handler always gets exactly one call
                // per command.
                processDataResult(dataResult, dataResultHandler);
            });
        }


        /// <summary>
        /// Sends the product name and new identifier. The reply is parsed exactly as in
        /// GetProducts, so the handler receives the full product list rather than just the changed
        /// product.
        /// </summary>
        public void SetAccountingIdentifier(string productName, string accountingIdentifier, DataResultHandler<List<ProductInfo>> dataResultHandler)
        {
            Command setAccountingIdentifier = new Command(PlatformFeature.Store, StoreCommand.SetAccountingIdentifier);
            setAccountingIdentifier.AddParameter("ProductName", productName);
            setAccountingIdentifier.AddParameter("AccountingIdentifier", accountingIdentifier);

            CommandController cc = new CommandController(Settings, State);
            cc.ExecuteCommand(setAccountingIdentifier, delegate(ExecuteResult executeResult)
            {
                DataResult<List<ProductInfo>> dataResult = new DataResult<List<ProductInfo>>(executeResult);

                if (executeResult.CompletedWithoutErrors)
                {
                    XElement evaluateResult = executeResult.ResultXml.Element(XName.Get("Products"));

                    byte[] buffer = Encoding.UTF8.GetBytes(StringHelper.XmlDecode(evaluateResult.Value));

                    DataContractSerializer dcs = new DataContractSerializer(typeof(List<ProductInfo>));

                    using (MemoryStream ms = new MemoryStream(buffer))
                    {
                        var products = (List<ProductInfo>)dcs.ReadObject(ms);

                        dataResult.Result = products;
                    }
                }

                processDataResult(dataResult, dataResultHandler);
            });
        }


        /// <summary>
        /// The display order is added as a long, while RequestInstall converts its count to a
        /// string before adding it.
        /// </summary>
        public void SetDisplayOrder(string productName, long displayOrder, DataResultHandler<List<ProductInfo>> dataResultHandler)
        {
            Command setDisplayOrder = new Command(PlatformFeature.Store, StoreCommand.SetDisplayOrder);
            setDisplayOrder.AddParameter("ProductName", productName);
            setDisplayOrder.AddParameter("DisplayOrder", displayOrder);

            CommandController cc = new CommandController(Settings, State);
            cc.ExecuteCommand(setDisplayOrder, delegate(ExecuteResult executeResult)
            {
                DataResult<List<ProductInfo>> dataResult = new DataResult<List<ProductInfo>>(executeResult);

                if (executeResult.CompletedWithoutErrors)
                {
                    XElement evaluateResult = executeResult.ResultXml.Element(XName.Get("Products"));

                    byte[] buffer = Encoding.UTF8.GetBytes(StringHelper.XmlDecode(evaluateResult.Value));

                    DataContractSerializer dcs = new DataContractSerializer(typeof(List<ProductInfo>));

                    using (MemoryStream ms = new MemoryStream(buffer))
                    {
                        var products = (List<ProductInfo>)dcs.ReadObject(ms);

                        dataResult.Result = products;
                    }
                }

                processDataResult(dataResult, dataResultHandler);
            });
        }


        /// <summary>
        /// Sends only the product name and returns the product list parsed from the reply, as the
        /// other product methods do.
        /// </summary>
        public void PushToAccounting(string productName, DataResultHandler<List<ProductInfo>> dataResultHandler)
        {
            Command pushToAccounting = new Command(PlatformFeature.Store, StoreCommand.PushToAccounting);
            pushToAccounting.AddParameter("ProductName", productName);

            CommandController cc = new CommandController(Settings, State);
            cc.ExecuteCommand(pushToAccounting, delegate(ExecuteResult executeResult)
            {
                DataResult<List<ProductInfo>> dataResult = new DataResult<List<ProductInfo>>(executeResult);

                if (executeResult.CompletedWithoutErrors)
                {
                    XElement evaluateResult = executeResult.ResultXml.Element(XName.Get("Products"));

                    byte[] buffer = Encoding.UTF8.GetBytes(StringHelper.XmlDecode(evaluateResult.Value));

                    DataContractSerializer dcs = new DataContractSerializer(typeof(List<ProductInfo>));

                    using (MemoryStream ms = new MemoryStream(buffer))
                    {
                        var products = (List<ProductInfo>)dcs.ReadObject(ms);

                        dataResult.Result = products;
                    }
                }

                processDataResult(dataResult, dataResultHandler);
            });
        }

        /// <summary>
        /// Reads productInfo.Product.Name, so productInfo and its Product must be non-null before
        /// the command is built.
        /// </summary>
        public void RequestInstall(ProductInfo productInfo, Int32 licensesToProvision, ResultHandler resultHandler)
        {
            Command installApp = new Command(PlatformFeature.Store, StoreCommand.InstallApp);
            installApp.AddParameter("ProductName", productInfo.Product.Name);
            // The count is sent as its decimal text; for example, 5 becomes "5".
            installApp.AddParameter("LicensesToProvision", licensesToProvision.ToString());

            CommandController cc = new CommandController(Settings, State);
            cc.ExecuteCommand(installApp, delegate(ExecuteResult executeResult)
            {
                // No XML is parsed here; processResult receives the raw ExecuteResult.
                processResult(executeResult, resultHandler);
            });
        }
    }
}
