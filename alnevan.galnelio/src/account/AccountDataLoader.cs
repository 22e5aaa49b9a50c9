/*
 * Converts AccountData to and from XElement trees. CreateFromXml reads each property from a
 * same-named child of one AccountData element, and CreateXml writes them back. The list methods
 * apply those two to the AccountData children of an AccountDatas element, in document order. No
 * state is kept between calls.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.account
{
    public class AccountDataLoader
    {
        public AccountData CreateFromXml(XElement accountDataXml)
        {
            var accountData = new AccountData();
            accountData.AccountId = accountDataXml.GetLong("AccountId");
            // The DataType child's text is parsed into the enum, with common.DataType.String
            // passed as the fallback value.
            accountData.DataType = EnumHelper<common.DataType>.Parse(accountDataXml.GetString("DataType"), common.DataType.String);
            accountData.Key = accountDataXml.GetString("Key");
            accountData.Name = accountDataXml.GetString("Name");
            accountData.ValueBoolean = accountDataXml.GetBool("ValueBoolean", false);
            accountData.ValueInt = accountDataXml.GetLong("ValueInt");
            accountData.ValueString = accountDataXml.GetString("ValueString");
            accountData.ValueXml =accountDataXml.GetString("ValueXml") ;
            
            // When the ValueXml child holds elements rather than plain text, the markup of its
            // first child element replaces the string read just above; otherwise that string
            // stays.
            var valueXml = accountDataXml.Element("ValueXml");

            if (valueXml != null && valueXml.Elements().Any())
                accountData.ValueXml = valueXml.Elements().FirstOrDefault().ToString();

            return accountData;
        }

        public XElement CreateXml(AccountData accountData)
        {
            var accountDataXml = new XElement("AccountData");
            accountDataXml.SetValue("AccountId", accountData.AccountId);
            accountDataXml.SetValue("DataType", accountData.DataType.ToString());
            accountDataXml.SetValue("Key", accountData.Key);
            accountDataXml.SetValue("Name", accountData.Name);
            accountDataXml.SetValue("ValueBoolean", accountData.ValueBoolean);
            accountDataXml.SetValue("ValueInt", accountData.ValueInt);
            accountDataXml.SetValue("ValueString", accountData.ValueString);
            accountDataXml.SetValue("ValueXml", accountData.ValueXml);

            // Adding a string to an XElement stores it as escaped text, not as parsed child
            // elements.
            var valueXml = new XElement("ValueXml");
            valueXml.Add(accountData.ValueXml);

            accountDataXml.Add(valueXml);

            return accountDataXml;
        }

        public List<AccountData> CreateListFromXml(XElement accountDatasXml)
        {
            // Only direct children named AccountData are read; an element with none yields an
            // empty list.
            return accountDatasXml.Elements("AccountData").Select(CreateFromXml).ToList();
        }

        public XElement CreateListXml(List<AccountData> accountDatas)
        {
            var accountDatasXml = new XElement("AccountDatas");

            // A null list throws here; an empty list gives an AccountDatas element with no
            // children.
            foreach (var accountData in accountDatas)
                accountDatasXml.Add(CreateXml(accountData));

            return accountDatasXml;
        }
    }
}
