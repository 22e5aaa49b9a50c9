/*
 * Converts a State to and from a State element whose fields are named by StateXml, with
 * CurrentState turned to and from text by EnumHelper. TData only types the State and plays no part
 * in the conversion. The created time is written in round-trip form and parsed back with its kind
 * kept. A default time is not written, and a missing or unreadable one leaves CreatedDateTime at
 * its default, so both directions agree.
 */
using System;
using System.Globalization;
using System.Xml.Linq;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.entity.data.state.loader
{
    /// <summary>
    /// Reads and writes a State element; the fields are attributes named in StateXml and the date
    /// is written in round-trip form.
    /// </summary>
    public class StateLoader<TData, TEnum>
    {
        public const string StateXmlName = "State";

        public StateLoader()
        {
        }

        public State<TData, TEnum> CreateFromXml(XElement stateXml)
        {
            // A null element yields null rather than an empty State.
            if (stateXml == null)
            {
                return null;
            }

            var state = new State<TData, TEnum>();
            state.Id = stateXml.GetLong(StateXml.Id);
            state.CurrentState = EnumHelper<TEnum>.Parse(stateXml.GetString(StateXml.CurrentState));
            DateTime createdDateTime;
            if (DateTime.TryParse(stateXml.GetString(StateXml.CreatedDateTime), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out createdDateTime))
            {
                state.CreatedDateTime = createdDateTime;
            }
            state.PersonalDomainKey = stateXml.GetString(StateXml.PersonalDomainKey, null);
            state.OwnerFirstName = stateXml.GetString(StateXml.OwnerFirstName, null);
            state.OwnerLastName = stateXml.GetString(StateXml.OwnerLastName, null);
            return state;
        }

        public XElement CreateXmlFromState(State<TData, TEnum> state)
        {
            var stateXml = new XElement(StateXmlName);
            stateXml.SetValue(StateXml.Id, state.Id, 0L);
            stateXml.SetValue(StateXml.CurrentState, EnumHelper<TEnum>.ToString(state.CurrentState));
            // Skipping DateTime.MinValue here pairs with the reader leaving CreatedDateTime unset
            // when the field is absent.
            if (state.CreatedDateTime != default(DateTime))
            {
                stateXml.SetValue(StateXml.CreatedDateTime, state.CreatedDateTime.ToString("o", CultureInfo.InvariantCulture));
            }
            stateXml.SetValue(StateXml.PersonalDomainKey, state.PersonalDomainKey);
            stateXml.SetValue(StateXml.OwnerFirstName, state.OwnerFirstName);
            stateXml.SetValue(StateXml.OwnerLastName, state.OwnerLastName);
            return stateXml;
        }
    }
}
