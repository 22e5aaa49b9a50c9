/*
 * Converts weather readings between the WeatherConditions model and generic Entity records under
 * one fixed entity definition, and combines sets of such records. Reading and writing use the same
 * attribute names, so a value written by CreateWeatherConditionEntity comes back under the same
 * key in CreateWeatherConditionFromEntity; adding a field means touching both, and
 * WeatherConditionsLoader too. The set helpers treat ReportTime, compared as text, as the identity
 * of a reading: the diff keeps readings the other set lacks, and the merge appends only unseen
 * ones.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.utility;
using System;
using System.Collections.Generic;
using System.Linq;


namespace alnevan.galnelio.weather
{
  public static class WeatherHelper
    {

        /// <summary>
        /// Builds a fresh model by reading every attribute by name, passing explicit defaults of
        /// false for ResultsFound, 0 for the numeric fields and the earliest DateTime converted to
        /// UTC for EntryTime; text fields are read without a default argument.
        /// </summary>
        public static WeatherConditions CreateWeatherConditionFromEntity(Entity entity)
        {
            WeatherConditions weatherConditions = new WeatherConditions();

            weatherConditions.ResultsFound = entity.GetValueBoolean("ResultsFound", false);
            weatherConditions.TempTrend = entity.GetValueText("TempTrend");
            weatherConditions.DayNight = entity.GetValueText("DayNight");
            weatherConditions.EnhancedWeather = entity.GetValueText("EnhancedWeather");
            weatherConditions.CodedWeather = entity.GetValueText("CodedWeather");
            weatherConditions.TwentyFourHrPrecip = entity.GetValueNumber("TwentyFourHrPrecip", 0);
            weatherConditions.SixHrPrecip = entity.GetValueNumber("SixHrPrecip", 0);
            weatherConditions.ThreeHrPrecip = entity.GetValueNumber("ThreeHrPrecip", 0);
            weatherConditions.TwentyFourHrMin = entity.GetValueInteger("TwentyFourHrMin", 0);
            weatherConditions.SixHrMin = entity.GetValueInteger("SixHrMin", 0);
            weatherConditions.TwentyFourHrMax = entity.GetValueInteger("TwentyFourHrMax", 0);
            weatherConditions.SixHrMax = entity.GetValueInteger("SixHrMax", 0);
            weatherConditions.SnowDepth = entity.GetValueNumber("SnowDepth", 0);
            weatherConditions.FeelsLikeC = entity.GetValueInteger("FeelsLikeC", 0);
            weatherConditions.FeelsLikeF = entity.GetValueInteger("FeelsLikeF", 0);
            weatherConditions.WndChillC = entity.GetValueInteger("WndChillC", 0);
            weatherConditions.WndChillF = entity.GetValueInteger("WndChillF", 0);
            weatherConditions.HeatIdxC = entity.GetValueInteger("HeatIdxC", 0);
            weatherConditions.HeatIdxF = entity.GetValueInteger("HeatIdxF", 0);
            weatherConditions.Visibility = entity.GetValueInteger("Visibility", 0);
            weatherConditions.Ceiling = entity.GetValueInteger("Ceiling", 0);
            weatherConditions.IconCode = entity.GetValueInteger("IconCode", 0);
            weatherConditions.Sky = entity.GetValueText("Sky");
            weatherConditions.Weather = entity.GetValueText("Weather");
            weatherConditions.Pressure = entity.GetValueNumber("Pressure", 0);
            weatherConditions.WndGustMph = entity.GetValueInteger("WndGustMph", 0);
            weatherConditions.WndDirCardinal = entity.GetValueText("WndDirCardinal");
            weatherConditions.WndDirDegr = entity.GetValueInteger("WndDirDegr", 0);
            // WndSpdMph is text, unlike WndGustMph and WndDirDegr, so it goes through the text
            // accessors here and in CreateWeatherConditionEntity.
            weatherConditions.WndSpdMph = entity.GetValueText("WndSpdMph");
            weatherConditions.RelHumidity = entity.GetValueInteger("RelHumidity", 0);
            weatherConditions.DewPtC = entity.GetValueInteger("DewPtC", 0);
            weatherConditions.DewPtF = entity.GetValueInteger("DewPtF", 0);
            weatherConditions.TempC = entity.GetValueInteger("TempC", 0);
            weatherConditions.TempF = entity.GetValueInteger("TempF", 0);
            weatherConditions.EntryTime = entity.GetValueDate("EntryTime", DateTime.MinValue.ToUniversalTime());
            // EntryType is stored as the enum member's name, so it is parsed back from text with
            // WeatherConditionsEntryType.Default passed as the default argument; renaming an enum
            // member changes both the text written by CreateWeatherConditionEntity and the text
            // this parse expects.
            weatherConditions.EntryType = EnumHelper<WeatherConditionsEntryType>.Parse(entity.GetValueText("EntryType"), WeatherConditionsEntryType.Default);
            weatherConditions.ReportTime = entity.GetValueText("ReportTime");
            weatherConditions.PostalCode = entity.GetValueText("PostalCode");
            return weatherConditions;

        }


        /// <summary>
        /// Builds a new Entity for one reading, tags it with the fixed weather conditions entity
        /// definition name, and copies each property under the same name that
        /// CreateWeatherConditionFromEntity reads back.
        /// </summary>
        public static Entity CreateWeatherConditionEntity(WeatherConditions weatherConditions)
        {
            Entity entity = new Entity();

            entity.EntityDef = "alnevan_Weather.alnevan_WeatherConditions";

            entity.SetValueBoolean("ResultsFound", weatherConditions.ResultsFound);
            entity.SetValueText("TempTrend", weatherConditions.TempTrend);
            entity.SetValueText("DayNight", weatherConditions.DayNight);
            entity.SetValueText("EnhancedWeather", weatherConditions.EnhancedWeather);
            entity.SetValueText("CodedWeather", weatherConditions.CodedWeather);
            entity.SetValueNumber("TwentyFourHrPrecip", weatherConditions.TwentyFourHrPrecip);
            entity.SetValueNumber("SixHrPrecip", weatherConditions.SixHrPrecip);
            entity.SetValueNumber("ThreeHrPrecip", weatherConditions.ThreeHrPrecip);
            entity.SetValueInteger("TwentyFourHrMin", weatherConditions.TwentyFourHrMin);
            entity.SetValueInteger("SixHrMin", weatherConditions.SixHrMin);
            entity.SetValueInteger("TwentyFourHrMax", weatherConditions.TwentyFourHrMax);
            entity.SetValueInteger("SixHrMax", weatherConditions.SixHrMax);
            entity.SetValueNumber("SnowDepth", weatherConditions.SnowDepth);
            entity.SetValueInteger("FeelsLikeC", weatherConditions.FeelsLikeC);
            entity.SetValueInteger("FeelsLikeF", weatherConditions.FeelsLikeF);
            entity.SetValueInteger("WndChillC", weatherConditions.WndChillC);
            entity.SetValueInteger("WndChillF", weatherConditions.WndChillF);
            entity.SetValueInteger("HeatIdxC", weatherConditions.HeatIdxC);
            entity.SetValueInteger("HeatIdxF", weatherConditions.HeatIdxF);
            entity.SetValueInteger("Visibility", weatherConditions.Visibility);
            entity.SetValueInteger("Ceiling", weatherConditions.Ceiling);
            entity.SetValueInteger("IconCode", weatherConditions.IconCode);
            entity.SetValueText("Sky", weatherConditions.Sky);
            entity.SetValueText("Weather", weatherConditions.Weather);
            entity.SetValueNumber("Pressure", weatherConditions.Pressure);
            entity.SetValueInteger("WndGustMph", weatherConditions.WndGustMph);
            entity.SetValueText("WndDirCardinal", weatherConditions.WndDirCardinal);
            entity.SetValueInteger("WndDirDegr", weatherConditions.WndDirDegr);
            entity.SetValueText("WndSpdMph", weatherConditions.WndSpdMph);
            entity.SetValueInteger("RelHumidity", weatherConditions.RelHumidity);
            entity.SetValueInteger("DewPtC", weatherConditions.DewPtC);
            entity.SetValueInteger("DewPtF", weatherConditions.DewPtF);
            entity.SetValueInteger("TempC", weatherConditions.TempC);
            entity.SetValueInteger("TempF", weatherConditions.TempF);
            entity.SetValueText("ReportTime", weatherConditions.ReportTime);
            entity.SetValueDateTime("EntryTime", weatherConditions.EntryTime);
            // Writes the enum name, e.g. Default, as text, matching the parse in
            // CreateWeatherConditionFromEntity.
            entity.SetValueText("EntryType", weatherConditions.EntryType.ToString());
            entity.SetValueText("PostalCode", weatherConditions.PostalCode);

            return entity;
        }


        /// <summary>
        /// Converts each reading in list order and wraps them in a set whose TotalRecords is the
        /// count, so an empty list gives an empty set with TotalRecords 0; a null list throws from
        /// Select.
        /// </summary>
        public static alnevan.galnelio.entity.EntitySet GetWeatherConditionEntities(List<WeatherConditions> weatherConditions)
        {
            List<Entity> weatherEntities = weatherConditions.Select(CreateWeatherConditionEntity).ToList<Entity>();

            return new EntitySet
            {
                Entities = weatherEntities,
                TotalRecords = weatherEntities.Count
            };
        }

        /// <summary>
        /// Returns the entities of setOne whose ReportTime text equals none in setTwo, keeping
        /// setOne's order. The inner loop scans all of setTwo even after a match, so the work is
        /// the product of the two set sizes. Example: ReportTimes A, B, C checked against B give a
        /// set holding A and C.
        /// </summary>
        public static EntitySet GetEntitySetDiffWeatherConditions(EntitySet setOne, EntitySet setTwo)
        {

            EntitySet temp = new EntitySet();
            foreach (Entity eOne in setOne.Entities)
            {
                bool found = false;
                foreach (Entity eTwo in setTwo.Entities)
                {
                    // Both values are turned into strings and compared with ==, which is ordinal
                    // and case-sensitive, so equal text matches but two spellings of the same time
                    // count as different readings.
                    string reportOne = eOne.GetAttributeValue("ReportTime", null).ToString();
                    string reportTwo = eTwo.GetAttributeValue("ReportTime", null).ToString();

                    if (reportOne == reportTwo)
                        found = true;
                }
                if (!found)
                    temp.Entities.Add(eOne);
            }

            return temp;
        }


        /// <summary>
        /// Combines two sets with ReportTime as the key. If both are null the result is null, and
        /// if only one is null the other set object itself is returned rather than a new one.
        /// </summary>
        public static EntitySet MergeWeatherConditions(EntitySet setOne, EntitySet setTwo)
        {
            if (setOne == null && setTwo == null)
                return null;

            if (setOne == null)
                return setTwo;
            if (setTwo == null)
                return setOne;

            // The result starts from setOne through the EntitySet(setOne, true) constructor, then
            // each setTwo entity whose ReportTime is absent from setOne is appended. Matching is
            // against setOne only, not the growing result, so two setTwo entries sharing a new
            // ReportTime are both appended. Example: A, B merged with B, C gives A, B, C.
            EntitySet temp = new EntitySet(setOne, true);

            foreach (Entity eTwo in setTwo.Entities)
            {
                bool found = false;
                foreach (Entity eOne in setOne.Entities)
                {
                    string reportOne = eOne.GetAttributeValue("ReportTime", null).ToString();
                    string reportTwo = eTwo.GetAttributeValue("ReportTime", null).ToString();

                    if (reportOne == reportTwo)
                        found = true;
                }
                if (!found)
                    temp.Entities.Add(eTwo);
            }

            return temp;
        }
      
      
    }

   
  

}
