/*
 * Runs account and account-preference operations as commands through a CommandController and hands
 * the outcomes to caller-supplied callbacks. Each method builds a Command for a PlatformFeature
 * and command pair and adds string parameters. It then creates a new CommandController from the
 * inherited Settings and State and executes the command with a callback. Read methods wrap the raw
 * result in a typed DataResult and, only when the command completed without errors, fill it by
 * handing a named XML child element to a loader. They then pass it to processDataResult. Save
 * methods turn their data into XML with a loader and send it as an encoded string parameter.
 */
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.ui;
using alnevan.galnelio.utility;
using alnevan.galnelio.ui.loader;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Linq;
using alnevan.galnelio.account.preferences;
using alnevan.galnelio.account.preferences.loader;

namespace alnevan.galnelio.account
{
    /// <summary>
    /// Holds no state of its own; every call relies on the Settings and State given to the base
    /// constructor, so each CommandController it creates shares them.
    /// </summary>
    public class AccountController : ControllerBase
    {
        public AccountController(ControllerSettings controllerSettings, ControllerState state)
            : base(controllerSettings, state)
        {
        }

        /// <summary>
        /// Both passwords are XML-encoded before being added. Unlike the save methods, the execute
        /// result goes straight to resultHandler rather than through processResult.
        /// </summary>
        public void ChangeAccountPassword(string originalPassword, string password, ResultHandler resultHandler)
        {
            Command command = new Command(PlatformFeature.Account, AccountCommand.ChangeAccountPassword);
            command.AddParameter("OriginalPassword", originalPassword.XmlEncode());
            command.AddParameter("Password", password.XmlEncode());

            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, (executeResult) =>
            {
                resultHandler(executeResult);
            });
        }

        /// <summary>
        /// Result is set only on error-free completion; on failure gDataResult is still passed on,
        /// with Result left unset.
        /// </summary>
        public void GetStartupAppsMenuItems(DataResultHandler<List<MenuItem>> dataResultHandler)
        {
            Command command = new Command(PlatformFeature.Account, AccountCommand.GetStartupAppsMenuItems);

            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, (result) =>
            {
                DataResult<List<MenuItem>> gDataResult = new DataResult<List<MenuItem>>(result);
                if (result.CompletedWithoutErrors)
                {
                    // Assumes ResultXml is present whenever the command succeeded. Element returns
                    // null if there is no MenuItems child, and that null goes to the loader as is.
                    XElement menuItemsElement = result.ResultXml.Element(XName.Get("MenuItems"));

                    MenuItemLoader menuItemLoader = new MenuItemLoader();
                    // ToList turns the loader's output into the List the handler expects.
                    gDataResult.Result = menuItemLoader.CreateListFromXml(menuItemsElement).ToList();
                }
                processDataResult(gDataResult, dataResultHandler);
            });
        }

        /// <summary>
        /// Fetches the preference entries stored under appName. The name is added without XML
        /// encoding.
        /// </summary>
        public void GetAccountPreferences(string appName, DataResultHandler<List<AccountData>> dataResultHandler)
        {
            Command command = new Command(PlatformFeature.AccountData, AccountDataCommand.GetAccountPreferenceData);
            command.AddParameter("AppName", appName);

            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, (result) =>
            {
                DataResult<List<AccountData>> gDataResult = new DataResult<List<AccountData>>(result);
                if (result.CompletedWithoutErrors)
                {
                    // Same parsing path as the key-based lookup below: the AccountDatas element is
                    // handed to AccountDataLoader, whose list is used directly.
                    XElement accountDatasElement = result.ResultXml.Element(XName.Get("AccountDatas"));
                    AccountDataLoader accountDataLoader = new AccountDataLoader();
                    gDataResult.Result = accountDataLoader.CreateListFromXml(accountDatasElement);
                }
                processDataResult(gDataResult, dataResultHandler);
            });
        }

        /// <summary>
        /// Key-based counterpart of GetAccountPreferences. It sends a different command with a Key
        /// parameter, and its result handling is identical.
        /// </summary>
        public void GetAccountPreferencesByKey(string key, DataResultHandler<List<AccountData>> dataResultHandler)
        {
            Command command = new Command(PlatformFeature.AccountData, AccountDataCommand.GetAccountPreferenceDataByKey);
            command.AddParameter("Key", key);

            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, (result) =>
            {
                DataResult<List<AccountData>> gDataResult = new DataResult<List<AccountData>>(result);
                if (result.CompletedWithoutErrors)
                {
                    XElement accountDatasElement = result.ResultXml.Element(XName.Get("AccountDatas"));
                    AccountDataLoader accountDataLoader = new AccountDataLoader();
                    gDataResult.Result = accountDataLoader.CreateListFromXml(accountDatasElement);
                }
                processDataResult(gDataResult, dataResultHandler);
            });
        }

        /// <summary>
        /// The only reader that checks for a null ResultXml and a missing PasswordSetting element.
        /// In either case the command still counts as successful, but Result stays at its default.
        /// </summary>
        public void GetPasswordRequirements(DataResultHandler<PasswordSettingData> dataResultHandler)
        {
            Command command = new Command(PlatformFeature.Account, AccountCommand.GetPasswordPolicy);

            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, (result) =>
            {
                DataResult<PasswordSettingData> gDataResult = new DataResult<PasswordSettingData>(result);
                if (result.CompletedWithoutErrors)
                {
                    // The loader is created before the null checks, so it is built even when
                    // nothing is parsed.
                    PasswordSettingDataLoader passwordSettingDataLoader = new PasswordSettingDataLoader();
                    if (result.ResultXml != null)
                    {
                        XElement passwordSettingElement = result.ResultXml.Element(XName.Get("PasswordSetting"));
                        if (passwordSettingElement != null)
                        {
                            PasswordSettingData passwordSettingDatas = passwordSettingDataLoader.CreateFromXml(passwordSettingElement);
                            gDataResult.Result = passwordSettingDatas;
                        }
                    }
                }
                processDataResult(gDataResult, dataResultHandler);
            });
        }

        /// <summary>
        /// Sends the full accountDatas list with a Replace command for appName. CreateListXml
        /// builds one element, and ToString then XmlEncode turn it into text so it can travel as a
        /// single command parameter.
        /// </summary>
        public void SaveAccountPreferences(string appName, List<AccountData> accountDatas, ResultHandler resultHandler)
        {
            Command command = new Command(PlatformFeature.AccountData, AccountDataCommand.ReplaceAccountPreferenceData);
            command.AddParameter("AppName", appName);

            AccountDataLoader accountDataLoader = new AccountDataLoader();
            XElement data = accountDataLoader.CreateListXml(accountDatas);
            command.AddParameter("AccountDatas", data.ToString().XmlEncode());

            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, (executeResult) =>
            {
                // Routed through processResult, unlike ChangeAccountPassword, which calls its
                // handler directly.
                processResult(executeResult, resultHandler);
            });
        }

        /// <summary>
        /// Same serialization as SaveAccountPreferences, but the target is chosen by Key rather
        /// than AppName.
        /// </summary>
        public void SaveAccountPreferencesByKey(string key, List<AccountData> accountDatas, ResultHandler resultHandler)
        {
            Command command = new Command(PlatformFeature.AccountData, AccountDataCommand.ReplaceAccountPreferenceDataByKey);
            command.AddParameter("Key", key);

            AccountDataLoader accountDataLoader = new AccountDataLoader();
            XElement data = accountDataLoader.CreateListXml(accountDatas);
            command.AddParameter("AccountDatas", data.ToString().XmlEncode());

            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, (executeResult) =>
            {
                processResult(executeResult, resultHandler);
            });
        }

        /// <summary>
        /// Takes no parameters. The ActionFlyoutSettings element is parsed into a list only on
        /// error-free completion.
        /// </summary>
        public void GetActionFlyoutPreferenceData(DataResultHandler<List<ActionFlyoutSetting>> dataResultHandler)
        {
            Command command = new Command(PlatformFeature.AccountData, AccountDataCommand.GetActionFlyoutPreferenceData);

            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, (result) =>
            {
                DataResult<List<ActionFlyoutSetting>> gDataResult = new DataResult<List<ActionFlyoutSetting>>(result);
                if (result.CompletedWithoutErrors)
                {
                    XElement actionFlyoutSettings = result.ResultXml.Element(XName.Get("ActionFlyoutSettings"));
                    ActionFlyoutSettingLoader actionFlyoutSettingLoader = new ActionFlyoutSettingLoader();
                    gDataResult.Result = actionFlyoutSettingLoader.CreateListFromXml(actionFlyoutSettings);
                }
                processDataResult(gDataResult, dataResultHandler);
            });
        }

        /// <summary>
        /// The loader only serializes lists, so the single setting is wrapped in a one-element list
        /// first. The command gets only the ActionFlyoutSettings parameter.
        /// </summary>
        public void SaveActionFlyoutPreferenceData(ActionFlyoutSetting actionFlyoutSetting, ResultHandler resultHandler)
        {
            Command command = new Command(PlatformFeature.AccountData, AccountDataCommand.ReplaceActionFlyoutPreferenceDataByKey);

            ActionFlyoutSettingLoader accountDataLoader = new ActionFlyoutSettingLoader();
            List<ActionFlyoutSetting> settings = new List<ActionFlyoutSetting>();
            settings.Add(actionFlyoutSetting);

            XElement data = accountDataLoader.CreateListXml(settings);
            // The list XML is sent as encoded text, in the same way the AccountDatas list is sent
            // in the preference save methods.
            command.AddParameter("ActionFlyoutSettings", data.ToString().XmlEncode());

            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, (executeResult) =>
            {
                processResult(executeResult, resultHandler);
            });
        }
    }
}
