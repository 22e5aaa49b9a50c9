/*
 * Calls an IActionService over WCF net.tcp. The constructor builds one ChannelFactory with message
 * size and reader quotas raised to int.MaxValue and three-minute send and receive timeouts. Each
 * public method then opens a fresh channel through executeServiceMethod, runs a single service
 * operation and closes that channel, even when the operation throws.
 */
using System;
using System.ServiceModel;

namespace alnevan.galnelio.account
{
    public class ActionController
    {
        readonly ChannelFactory<IActionService> _channelFactory;

        public ActionController(string serverUrl)
        {
            var binding
                = new NetTcpBinding
                {
                    MaxReceivedMessageSize = int.MaxValue,

                    ReaderQuotas =
                    {
                        MaxArrayLength = int.MaxValue,
                        MaxBytesPerRead = int.MaxValue,
                        MaxStringContentLength = int.MaxValue
                    }
                };

            // new TimeSpan(0, 3, 0) is zero hours, three minutes and zero seconds.
            binding.ReceiveTimeout = new TimeSpan(0, 3, 0);
            binding.SendTimeout = new TimeSpan(0, 3, 0);

            var endpoint =
                new EndpointAddress(new Uri(serverUrl));

            _channelFactory =
                new ChannelFactory<IActionService>(binding, endpoint);
        }

        public string GetPublicDataRequest(Guid actionContextGuid)
        {
            return executeServiceMethod(s => s.GetPublicDataRequest(actionContextGuid));
        }

        public void ProcessAction(string sessionToken, Guid actionContextGuid)
        {
            // The lambda returns true only so that a void operation fits the Func<IActionService,
            // T> shape; the value is discarded.
            executeServiceMethod(s => { s.ProcessAction(sessionToken, actionContextGuid); return true;});
        }

        public string SavePublicDataRequest(Guid actionContextGuid, string entityXml)
        {
            return executeServiceMethod(s => s.SavePublicDataRequest(actionContextGuid, entityXml));
        }

        IActionService getService()
        {
            return _channelFactory.CreateChannel();
        }

        T executeServiceMethod<T>(Func<IActionService, T> serviceMethod)
        {
            var service = getService();

            // The finally block closes the channel after success and after failure; an exception
            // from the operation still reaches the caller once the close is done.
            try
            {
                return serviceMethod(service);
            }
            finally
            {
                closeService(service);
            }
        }

        static void closeService(IActionService storeService)
        {
            var communicationObject = storeService as ICommunicationObject;

            if (communicationObject == null)
                return;

            // A graceful Close can fail on a faulted channel or by timing out; Abort then tears
            // the channel down without waiting.
            try
            {
                communicationObject.Close();
            }
            catch (CommunicationException)
            {
                communicationObject.Abort();
            }
            catch (TimeoutException)
            {
                communicationObject.Abort();
            }
        }
    }
}
