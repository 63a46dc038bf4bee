/*
 * Maps MySQL query rows onto objects by reflection, and wraps Newtonsoft.Json serialization;
 * Transaction is a result holder with a success or failure state. Each mapper runs its own
 * reader.Read() loop, so the reader it is given ends up fully consumed. A property or field gets a
 * value only when a column with a case-insensitively matching name exists and is not DB null. Such
 * values pass through Convert.ChangeType into the property's type, with Nullable unwrapped first.
 */
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace MIDANIX.Utils
{
    public enum TransactionState
    {
        Success = 1,
        Failure = 0
    }

    public class Transaction
    {
        /// <summary>
        /// Data
        /// </summary>
        public object Result { get; set; }

        /// <summary>
        /// Cantidad de datos
        /// </summary>
        public long RecordsTotal { get; set; }

        /// <summary>
        /// Mensaje
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// Estado de transaccion
        /// </summary>
        public TransactionState State { get; set; }

        /// <summary>
        /// A new transaction counts as failed, with no result and an empty message, until State is
        /// set to Success.
        /// </summary>
        public Transaction()
        {
            this.Result = null;
            this.RecordsTotal = 0;
            this.State = TransactionState.Failure;
            this.Message = string.Empty;
        }
    }

    public class Utils
    {
        /// <summary>
        /// AutoMapper para Listas, tipo SqlDataReader para un objeto
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static List<T> AutoMapperList<T>(MySqlDataReader reader)
        {
            List<T> Result = new List<T>();
            while (reader.Read())
            {
                // String has no parameterless constructor, so a string item starts as the empty
                // string. Any other T is built by Activator and needs a parameterless constructor.
                dynamic item = typeof(T) != typeof(string) ? Activator.CreateInstance<T>() : (T)Convert.ChangeType("", typeof(T));

                // HasColumnInDataRecord scans every column for each property, so a row costs
                // properties times columns name comparisons.
                foreach (var p in typeof(T).GetProperties())
                {
                    if (HasColumnInDataRecord(reader, p.Name))
                    {
                        // A DB null leaves the property at its default instead of being sent to
                        // ChangeType, which cannot convert DBNull to most types.
                        if (reader.IsDBNull(reader.GetOrdinal(p.Name)))
                            continue;

                        // For an int? property this yields int, because ChangeType cannot target a
                        // Nullable type directly.
                        var t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;

                        p.SetValue(item, Convert.ChangeType(reader[p.Name], t, null));
                    }
                }

                Result.Add(item);
            }
            return Result;
        }

        //Verifica la existencia de la columan
        private static bool HasColumnInDataRecord(IDataRecord reader, string columnName)
        {
            // Names are compared with invariant culture, ignoring case, so a column USER_ID
            // matches a property named user_id.
            for (int i = 0; i < reader.FieldCount; i++)
            {
                if (reader.GetName(i).Equals(columnName, StringComparison.InvariantCultureIgnoreCase))
                    return true;
            }
            return false;
        }

        public static T AutoMapper<T>(MySqlDataReader reader)
        {
            // One instance is reused for every row, so later rows overwrite earlier values. With
            // no rows, a freshly constructed instance is returned.
            T Result = Activator.CreateInstance<T>();

            while (reader.Read())
            {
                foreach (var p in typeof(T).GetProperties())
                {
                    if (HasColumnInDataRecord(reader, p.Name))
                    {
                        if (reader.IsDBNull(reader.GetOrdinal(p.Name)))
                            continue;

                        //Dependiendo si es de tipo nullable o no, optenemos el tipo correcto
                        var t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;

                        p.SetValue(Result, Convert.ChangeType(reader[p.Name], t, null));
                    }
                }
            }

            return Result;
        }

        public static T AutoMapperField<T>(MySqlDataReader reader, string fieldName)
        {
            // Starts from the default for T, such as 0 for int or the empty string. The last row
            // with a non-null value in the column wins.
            dynamic result = typeof(T) != typeof(string) ? Activator.CreateInstance<T>() : (T)Convert.ChangeType("", typeof(T));

            while (reader.Read())
            {
                if (HasColumnInDataRecord(reader, fieldName))
                {
                    if (!reader.IsDBNull(reader.GetOrdinal(fieldName)))
                    {
                        result = Convert.ChangeType(reader[fieldName], typeof(T));
                    }
                }
            }

            return result;
        }

        public static T DeserializeJson<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        public static List<T> DeserializeJsonToList<T>(string json)
        {
            // Parses the JSON as an array, then copies each entry into a new list, keeping their
            // order.
            var myObjects = JsonConvert.DeserializeObject<T[]>(json);
            var myList = new List<T>();

            foreach (T entry in myObjects)
            {
                myList.Add(entry);
            }

            return myList;
        }

        public static string SerializeJson<T>(T obj)
        {
            return JsonConvert.SerializeObject(obj);
        }

        public static string SerializeJsonFromList<T>(List<T> list)
        {
            return JsonConvert.SerializeObject(list);
        }
    }
}
