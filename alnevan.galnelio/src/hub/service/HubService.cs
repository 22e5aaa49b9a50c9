/*
 * Sends hub events to the hub service and returns their results asynchronously. ServiceCall is the
 * working form, with entity data as objects. PackedServiceCall is the form posted and received,
 * holding the entities packed by Packer into a data byte array and a strings byte array.
 * HubServiceRequest packs the event and data and posts them with the session's token and domain
 * details in the query string. It then turns the response or failure back into a ServiceCall and
 * hands it to the caller's handler after processHubServiceResult.
 */
using System;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.entity.pack;
using alnevan.galnelio.message;
using alnevan.galnelio.service;
using alnevan.galnelio.session;
using Newtonsoft.Json;

namespace alnevan.galnelio.hub.service
{
	public class PackedServiceCall<T> : HubServiceResult where T : HubEvent
	{
		public byte[] Data { get; set; }
		public byte[] Strings { get; set; }
		public T Event { get; set; }

		public PackedServiceCall()
		{
		}

		public PackedServiceCall(EntityData[] entityDatas, T @event)
		{
			packEntityData(entityDatas, @event);
		}

		public PackedServiceCall(ServiceCall<T> serviceCall)
			: base(serviceCall)
		{
			packEntityData(serviceCall.EntityDatas, serviceCall.Event);
			ExecutionTime = serviceCall.ExecutionTime;
		}

		private void packEntityData(EntityData[] entityDatas, T @event)
		{
			// Null entity data leaves Data and Strings null, which ServiceCall reads as no
			// entities.
			if (entityDatas != null)
			{
				byte[] data;
				byte[] strings;
				Packer.Pack(entityDatas, out data, out strings);
				Data = data;
				Strings = strings;
			}
			Event = @event;
		}
	}

	public class ServiceCall<T> : HubServiceResult where T : HubEvent
	{
		public EntityData[] EntityDatas { get; set; }
		public T Event { get; set; }
		public override string Payload
		{
			get
			{
				// An absent event yields an empty string rather than null.
				if(Event != null) { return JsonConvert.SerializeObject(Event); }
				return "";
			}
		}
		public override string Id
		{
			get { return (Event as HubEvent)?.EventId().ToString() ?? ""; }
			set {
			}
		}

		public ServiceCall()
		{
		}

		public ServiceCall(PackedServiceCall<T> packed)
			: base(packed)
		{
			if (packed.Data != null)
			{
				EntityDatas = Packer.Unpack(packed.Data, packed.Strings);
			}
			Event = packed.Event;
			ExecutionTime = packed.ExecutionTime;
		}
	}

	public class HubServiceRequest<T> : ServiceBase where T : HubEvent
	{
		private ControllerState _controllerState;
		private SessionInstance _session;
		private string _serviceUrl;

		public HubServiceRequest(ControllerState controllerState, ServiceSettings serviceSettings)
			: base(serviceSettings)
		{
			_controllerState = controllerState;
			_session = serviceSettings.Session;

			// Checked once at construction, so later requests can include the domain key and
			// cluster.
			if (_session.Domain == null)
			{
				throw new HubServiceException("Domain required for hub servicing");
			}

			_serviceUrl = _session.CurrentServiceUri;
		}

		public void Submit(T hubEvent, EntityData[] entityDatas, DataResultHandler<ServiceCall<T>> resultHandler)
		{
			var packed = new PackedServiceCall<T>(entityDatas, hubEvent);
			var serviceRequest = getServiceRequest(hubEvent);
			serviceRequest.Data(packed);
			// Start time for the duration, which is measured in whole milliseconds when the post
			// completes, whether it succeeded or failed.
			var start = DateTime.Now;
			PlatformService.onBeginPlatformServiceRequest(serviceRequest);
			serviceRequest
				.Post<PackedServiceCall<T>>()
				.ContinueWith(t =>
				{
					ServiceCall<T> serviceCall;
					var duration = (long)DateTime.Now.Subtract(start).TotalMilliseconds;
					if (t.Exception == null)
					{
						serviceCall = new ServiceCall<T>(t.Result);
					}
					else {
						// Task failures arrive wrapped, so the inner exception's message is used
						// when there is one.
						var ex = t.Exception.InnerException == null ? t.Exception : t.Exception.InnerException;
						serviceCall = new ServiceCall<T>();
						serviceCall.AddError(new ErrorMessage(ex.Message));
					}
					// Controller state is set on both the success and failure paths before the
					// result is processed.
					serviceCall.ControllerState = _controllerState;
					processHubServiceResult(serviceRequest, serviceCall, duration, serviceRequest.ContentLength(), s =>
					{
						var result = new DataResult<ServiceCall<T>>((Result)serviceCall);
						result.Result = serviceCall;
						result.ControllerState = _controllerState;
						resultHandler.Invoke(result);
					});
				});
		}

		private AsyncServiceCall getServiceRequest(T hubEvent)
		{
			// When HubController.RewriteUrl is set, requests go to that host on a fixed port
			// instead of the session's service URI.
			var hostUrl = string.IsNullOrEmpty(HubController.RewriteUrl) ? _serviceUrl : $"http://{HubController.RewriteUrl}:2821";
			var serviceRequest = new AsyncServiceCall($"{hostUrl}/hub", hubEvent.EventName);
			serviceRequest.Query("sessionToken", _session.CurrentSessionToken);

			if (_session.Domain != null)
			{
				serviceRequest.Query("domainKey", _session.Domain.Key);
				serviceRequest.Query("cluster", _session.Domain.Cluster);

				// The profile key is sent only when a profile exists, while DomainShareId is
				// always sent and is empty when unset.
				if (_session.DomainProfile != null) { serviceRequest.Query("DomainProfileKey", _session.DomainProfile.Key.ToString()); }
				serviceRequest.Query("DomainShareId", _session.DomainShareId ?? "");
			}

			return serviceRequest;
		}
	}
}
