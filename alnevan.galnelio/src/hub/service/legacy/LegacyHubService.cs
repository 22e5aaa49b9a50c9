/*
 * Sends a single entity with a legacy hub event to the legacy hub endpoint and returns the outcome
 * asynchronously. LegacyServiceCall holds the entity as an object. LegacyPackedServiceCall is the
 * posted form, in which EntityPacker packs the entity as a one-entity EntitySet into data and
 * strings byte arrays. LegacyHubServiceRequest builds the request with session and domain query
 * parameters and posts the packed call. It then turns the response or failure into a
 * LegacyServiceCall and passes it to the handler after processHubServiceResult.
 */
using System;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader.pack;
using alnevan.galnelio.message;
using alnevan.galnelio.service;
using alnevan.galnelio.session;
using alnevan.galnelio.hub.legacy;
using Newtonsoft.Json;

namespace alnevan.galnelio.hub.service.legacy
{
	public class LegacyHubServiceException : Exception
	{
		public LegacyHubServiceException(string message)
			: base(message)
		{
		}
	}

	public class LegacyHubServiceRequest<T> : ServiceBase where T : LegacyHubEvent
	{
		private ControllerState _controllerState;
		private SessionInstance _session;
		private string _serviceUrl;

		public LegacyHubServiceRequest(ControllerState controllerState, ServiceSettings serviceSettings)
			: base(serviceSettings)
		{
			_controllerState = controllerState;
			_session = serviceSettings.Session;

			// A session without a domain is rejected here, before any request is built.
			if (_session.Domain == null)
			{
				throw new HubServiceException("Domain required for hub servicing");
			}

			_serviceUrl = _session.CurrentServiceUri;
		}

		public void Submit(T hubEvent, Entity entityData, DataResultHandler<LegacyServiceCall<T>> resultHandler)
		{
			var packed = new LegacyPackedServiceCall<T>(entityData, hubEvent);
			var serviceRequest = getServiceRequest(hubEvent);
			serviceRequest.Data(packed);
			var start = DateTime.Now;
			PlatformService.onBeginPlatformServiceRequest(serviceRequest);
			serviceRequest
				.Post<LegacyPackedServiceCall<T>>()
				.ContinueWith(t =>
				{
					LegacyServiceCall<T> serviceCall;
					// Elapsed milliseconds from just before the post until its continuation runs.
					var duration = (long)DateTime.Now.Subtract(start).TotalMilliseconds;
					if (t.Exception == null)
					{
						serviceCall = new LegacyServiceCall<T>(t.Result);
					}
					else {
						// A failed post yields an empty call carrying a single error built from
						// the task exception's message.
						serviceCall = new LegacyServiceCall<T>();
						serviceCall.AddError(new ErrorMessage(t.Exception.Message));
					}
					serviceCall.ControllerState = _controllerState;
					processHubServiceResult(serviceRequest, serviceCall, duration, serviceRequest.ContentLength(), s =>
					{
						var result = new DataResult<LegacyServiceCall<T>>((Result)serviceCall);
						result.Result = serviceCall;
						result.ControllerState = _controllerState;
						resultHandler.Invoke(result);
					});
				});
		}

		private AsyncServiceCall getServiceRequest(T hubEvent)
		{
			// The endpoint is the session's service URI plus /legacyhub, with the event name as
			// the operation; no host rewrite is applied here.
			var serviceRequest = new AsyncServiceCall($"{_serviceUrl}/legacyhub", hubEvent.EventName);
			serviceRequest.Query("sessionToken", _session.CurrentSessionToken);

			if (_session.Domain != null)
			{
				serviceRequest.Query("domainKey", _session.Domain.Key);
				serviceRequest.Query("cluster", _session.Domain.Cluster);

				if (_session.DomainProfile != null) { serviceRequest.Query("DomainProfileKey", _session.DomainProfile.Key.ToString()); }
				serviceRequest.Query("DomainShareId", _session.DomainShareId ?? "");
			}

			return serviceRequest;
		}
	}

	public class LegacyPackedServiceCall<T> : HubServiceResult where T : LegacyHubEvent
	{
		public byte[] Data { get; set; }
		public byte[] Strings { get; set; }
		public T Event { get; set; }

		public LegacyPackedServiceCall()
		{
		}

		public LegacyPackedServiceCall(Entity entityData, T @event)
		{
			packEntityData(entityData, @event);
		}

		public LegacyPackedServiceCall(LegacyServiceCall<T> serviceCall)
			: base(serviceCall)
		{
			packEntityData(serviceCall.EntityData, serviceCall.Event);
		}

		private void packEntityData(Entity entityData, T @event)
		{
			if (entityData != null)
			{
				byte[] data;
				byte[] strings;
				// EntityPacker takes a set, so the entity is wrapped as its only member.
				EntityPacker.Pack(new EntitySet() { Entities = { entityData } }, out data, out strings);
				Data = data;
				Strings = strings;
			}
			Event = @event;
		}
	}

	public class LegacyServiceCall<T> : HubServiceResult where T : LegacyHubEvent
	{
		public Entity EntityData { get; set; }
		public T Event { get; set; }
		public override string Payload
		{
			get
			{
				// An absent event serializes to an empty string.
				if (Event != null) { return JsonConvert.SerializeObject(Event); }
				return "";
			}
		}

		public LegacyServiceCall()
		{
		}

		public LegacyServiceCall(LegacyPackedServiceCall<T> packed)
			: base(packed)
		{
			// No data means no entity; otherwise only the first entity of the unpacked set is
			// kept.
			if (packed.Data != null)
			{
				var entitySet = EntityPacker.Unpack(packed.Data, packed.Strings);
				EntityData = entitySet.Entities[0];
			}
			Event = packed.Event;
		}
	}
}
