/*
 * Wraps four app-service platform commands behind callbacks: two reads that parse XML replies into
 * lists of AppServiceItem or Entity, and two writes that serialize an AppServiceItem to XML and
 * report only the plain outcome. One item loader and one entity loader are created once in the
 * static constructor and shared by every instance and every call. Each call builds its own Command
 * and a fresh CommandController from the instance's Settings and State, and sends its result
 * through processDataResult or processResult inside the completion callback.
 */
#region Using Statements
using System.Linq;
using System.Collections.Generic;
using System.Xml.Linq;

using alnevan.galnelio.appservice.loader;
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.utility;

#endregion

namespace alnevan.galnelio.appservice {
	public class AppServiceController : ControllerBase {
		#region Private Variables
		/// <summary>
		/// Shared by all instances; it parses replies in GetAllItems and builds request XML in
		/// SetUser and RemoveUser.
		/// </summary>
		private static AppServiceItemLoader _appServiceItemLoader = null;
		private static EntityLoader _entityLoader = null;
		#endregion

		static AppServiceController() {
			_appServiceItemLoader = new AppServiceItemLoader();
			// In the code shown, this loader is used only by GetUsers.
			_entityLoader = new EntityLoader(null);
		}

		public AppServiceController(ControllerSettings settings, ControllerState state) 
            : base(settings, state) {
		}

		#region Public Interface
		/// <summary>
		/// This remote call returns all of the app services in the current partition.
		/// </summary>
		public void GetAllItems(DataResultHandler<List<AppServiceItem>> dataResultHandler) {
			var command = 
				new Command(
					PlatformFeature.AppService, 
					AppServiceCommand.GetAllItems);

			var commandController = new CommandController(Settings, State);

			commandController.ExecuteCommand(command, executeResult => {
				var dataResult =new DataResult<List<AppServiceItem>>(executeResult);

				if(dataResult.CompletedWithoutErrors) {
					// If the AppServiceItems element is absent, this code leaves Result unset
					// instead of supplying an empty list.
					XElement entitiesElement = executeResult.ResultXml.Element("AppServiceItems");
					if(entitiesElement != null) {
						// ToList materializes the loader's sequence so the handler receives a
						// concrete List.
						dataResult.Result = 
							_appServiceItemLoader.CreateListFromXml(entitiesElement).ToList();
					}
				}
				
				processDataResult(dataResult, dataResultHandler);
			});
		}

		public void GetUsers(DataResultHandler<List<Entity>> dataResultHandler) {
			var command = 
				new Command(
					PlatformFeature.AppService, 
					AppServiceCommand.GetUsers);

			var commandController = new CommandController(Settings, State);

			commandController.ExecuteCommand(command, executeResult => {
				var dataResult = new DataResult<List<Entity>>(executeResult);

				if(dataResult.CompletedWithoutErrors) {
					// Same pattern as GetAllItems: a missing Entities element leaves Result unset.
					XElement entitiesElement = executeResult.ResultXml.Element("Entities");
					if(entitiesElement != null) {
						var entities = 
							_entityLoader.CreateListFromXml(entitiesElement).ToList();

						dataResult.Result = entities;
					}
				}
				
				processDataResult(dataResult, dataResultHandler);
			});
		}

		public void SetUser(AppServiceItem appServiceItem, long domainUserId, ResultHandler resultHandler) {
			var command = 
				new Command(
					PlatformFeature.AppService, 
					AppServiceCommand.SetUser);
			XElement appServiceItemElement = _appServiceItemLoader.CreateXml(appServiceItem);
			// The item XML is converted to a string and passed through XmlEncode, so it travels as
			// one encoded text parameter rather than as nested markup.
			command.AddParameter("AppServiceItem", appServiceItemElement.ToString().XmlEncode());
			// The target user is identified by its numeric id alongside the encoded item.
			command.AddParameter("DomainUserId", domainUserId);
			
			var commandController = new CommandController(Settings, State);

			commandController.ExecuteCommand(command, executeResult => {
				// Writes carry no data back, so only the execute result is passed on to the plain
				// ResultHandler.
				processResult(executeResult, resultHandler);
			});
		}

		public void RemoveUser(AppServiceItem appServiceItem, ResultHandler resultHandler) {
			var command = 
				new Command(
					PlatformFeature.AppService, 
					AppServiceCommand.RemoveUser);
			XElement appServiceItemElement = _appServiceItemLoader.CreateXml(appServiceItem);
			// Encoded the same way as in SetUser, but no user id is sent; the item alone
			// identifies what to remove.
			command.AddParameter("AppServiceItem", appServiceItemElement.ToString().XmlEncode());
			
			var commandController = new CommandController(Settings, State);

			commandController.ExecuteCommand(command, executeResult => {
				processResult(executeResult, resultHandler);
			});
		}
		#endregion
	}
}
