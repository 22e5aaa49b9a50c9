/*
 * Holds an app's statistics as a list of attributes. Each attribute pairs a type with value, value
 * label and value description strings, and AppInfo exposes one AppStatistic as its Statistic data
 * member.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using alnevan.galnelio.ui;
using alnevan.galnelio.store;

namespace alnevan.galnelio.app
{
    public class AppStatistic
    {
        private List<AppStatisticAttribute> _attributes;

        /// <summary>
        /// Starts with an empty attribute list, so callers can add at once.
        /// </summary>
        public AppStatistic()
        {
            Attributes = new List<AppStatisticAttribute>();
        }

        public List<AppStatisticAttribute> Attributes
        {
            get { return _attributes; }
            set { _attributes = value; }
        }
    }

    public class AppStatisticAttribute
    {
        private AppStatisticAttributeType _type;
        private String _value;
        private String _valueDescription;
        private String _valueLabel;

        public AppStatisticAttributeType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public String Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public String ValueDescription
        {
            get { return _valueDescription; }
            set { _valueDescription = value; }
        }

        public String ValueLabel
        {
            get { return _valueLabel; }
            set { _valueLabel = value; }
        }

        /// <summary>
        /// All four properties start at their defaults: null strings and the enum's zero value.
        /// </summary>
        public AppStatisticAttribute()
        {

        }
    }
}
