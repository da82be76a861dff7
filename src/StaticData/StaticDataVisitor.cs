using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using ProtoBuf;
using UnityEngine;

namespace StaticData
{
    /// <summary>
    /// Loads each row type's table when first asked and serves its rows by id.
    /// </summary>
    public class StaticDataVisitor
    {
        private static StaticDataVisitor s_Instance;

        private readonly Dictionary<Type, object> m_Tables = new Dictionary<Type, object>();
        private readonly Dictionary<Type, object> m_RowsById = new Dictionary<Type, object>();

        public static StaticDataVisitor Instance
        {
            get { return s_Instance ?? (s_Instance = new StaticDataVisitor()); }
        }

        /// <summary>
        /// The row whose Id is id, or null.
        /// </summary>
        public T GetDataById<T>(int id) where T : class
        {
            object rows;
            if (!m_RowsById.TryGetValue(typeof(T), out rows))
            {
                Dictionary<int, T> byId = new Dictionary<int, T>();
                FieldInfo field = typeof(T).GetField("Id");
                foreach (T row in GetTable<T>())
                {
                    byId[(int)field.GetValue(row)] = row;
                }
                rows = byId;
                m_RowsById[typeof(T)] = rows;
            }

            T data;
            ((Dictionary<int, T>)rows).TryGetValue(id, out data);
            return data;
        }

        /// <summary>
        /// Every row of the table, in file order.
        /// </summary>
        public IEnumerable<T> GetDataEnumerator<T>() where T : class
        {
            return GetTable<T>();
        }

        /// <summary>
        /// Reads &lt;streamingAssetsPath&gt;/StaticData/&lt;TypeName&gt;.bytes (a List&lt;T&gt;); a missing file is an empty table.
        /// </summary>
        private List<T> GetTable<T>()
        {
            object table;
            if (!m_Tables.TryGetValue(typeof(T), out table))
            {
                string path = Application.streamingAssetsPath + "/StaticData/" + typeof(T).Name + ".bytes";
                if (File.Exists(path))
                {
                    using (FileStream stream = File.OpenRead(path))
                    {
                        table = Serializer.Deserialize<List<T>>(stream);
                    }
                }
                else
                {
                    table = new List<T>();
                }
                m_Tables[typeof(T)] = table;
            }
            return (List<T>)table;
        }
    }
}
