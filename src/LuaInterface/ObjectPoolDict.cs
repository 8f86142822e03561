/*
 * Keeps a registry that hands out integer handles for objects and can look a handle up from its
 * object. Add stores each object under the next handle in `objects` and also records
 * reference-type objects in `objectsBackMap`. Lookups by handle or object return null or -1 on a
 * miss. Remove, Destroy and Replace change both maps together so they stay consistent.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace LuaInterface
{
    public class ObjectPoolDict
    {
        /// <summary>
        /// Grows by one on each Add and is never lowered, even by Clear, so a handle is never
        /// handed out twice.
        /// </summary>
        private int nextObj = 0;

        public readonly Dictionary<int, object> objects = new Dictionary<int, object>();
        /// <summary>
        /// Only reference types are entered here, so TryGetValue(object) and Getudata find no
        /// handle for a boxed value type.
        /// </summary>
        public readonly Dictionary<object, int> objectsBackMap = new Dictionary<object, int>();
        public readonly List<string> del_indexs = new List<string>();

        public ObjectPoolDict()
        {

        }

        public object this[int i]
        {
            get
            {
                if (objects.ContainsKey(i))
                {
                    return objects[i];
                }
                return null;
            }
        }

        public string log()
        {
            var reference = 288000000;
            return (objects.Count + "," + getValidTotal() + " >>" + objects.Count.ToString().Length + "," + reference.ToString().Length);
        }

        /// <summary>
        /// After three objects are added and one is removed, this gives 2 while Count() still gives
        /// 3, because removal nulls the slot but keeps its key.
        /// </summary>
        public int getValidTotal()
        {
            return objectsBackMap.Count;
        }

        public int Count()
        {
            return objects.Count;
        }

        public void Clear()
        {
            objects.Clear();
            objectsBackMap.Clear();
            del_indexs.Clear();
        }

        public int Add(object obj)
        {
            int pos = -1;

            // The first Add returns 0, the next returns 1, and so on.
            pos = nextObj++;
            objects[pos] = obj;

            if (!TypeChecker.IsValueType(obj.GetType()))
            {
                objectsBackMap[obj] = pos;
            }

            return pos;
        }

        public object TryGetValue(int index)
        {
            try
            {
                if (objects.ContainsKey(index) && objects[index] != null)
                {
                    return objects[index];
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        public int TryGetValue(object obj)
        {
            if (obj == null)
            {
                return -1;
            }

            if (objectsBackMap.ContainsKey(obj))
            {
                return objectsBackMap[obj];
            }

            return -1;
        }

        public bool Getudata(object o, out int index)
        {
            if (objectsBackMap.ContainsKey(o))
            {
                index = objectsBackMap[o];
                return true;
            }

            index = -1;
            return false;
        }

        public bool Remove(int pos)
        {
            var obj = TryGetValue(pos);

            if (obj != null)
            {
                // The slot is set to null and its key stays, so TryGetValue(int) and the indexer
                // return null for it.
                objects[pos] = null;
                objectsBackMap.Remove(obj);

                return true;
            }

            return false;
        }

        public bool Destroy(object obj)
        {
            int pos = TryGetValue(obj);
            if (pos >= 0)
            {
                objects[pos] = null;
                objectsBackMap.Remove(obj);

                return true;
            }

            return false;
        }

        public object Replace(int pos, object o)
        {
            if (objects.ContainsKey(pos))
            {
                object old = objects[pos];
                int oldPos;
                // Add overwrites the back map with the newest handle, so the same object stored
                // again elsewhere may map to another slot; only an entry pointing at this slot is
                // removed.
                if (old != null && objectsBackMap.TryGetValue(old, out oldPos) && oldPos == pos)
                {
                    objectsBackMap.Remove(old);
                }

                objects[pos] = o;

                if (o != null && !TypeChecker.IsValueType(o.GetType()))
                {
                    objectsBackMap[o] = pos;
                }
                return o;
            }

            return null;
        }
    }
}
