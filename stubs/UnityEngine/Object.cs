// Stand-in for the Unity engine (UnityEngine): objects, components and transforms, only the members
// that the scripts and the player call. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destruido;

        public virtual string name { get; set; }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool anulo = a is null || a.destruido, bnulo = b is null || b.destruido;
            return anulo || bnulo ? anulo && bnulo : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject go = original as GameObject ?? ((Component)original).gameObject;
            var mapa = new Dictionary<Object, Object>();
            GameObject copia = Copiar(go, null, mapa);
            foreach (Component k in mapa.Values.OfType<Component>())
            {
                Reasignar(k, mapa);
            }
            copia.transform.position = position;
            copia.transform.rotation = rotation;
            Motor.Despertar(copia.Todos());
            return mapa[original];
        }

        static GameObject Copiar(GameObject o, Transform padre, Dictionary<Object, Object> mapa)
        {
            var c = new GameObject(o.name) { tag = o.tag, activo = o.activo };
            c.transform.SetParent(padre);
            c.transform.localPosition = o.transform.localPosition;
            c.transform.localScale = o.transform.localScale;
            c.transform.rotation = o.transform.rotation;
            mapa[o] = c;
            mapa[o.transform] = c.transform;
            foreach (Component k in o.componentes.Skip(1))
            {
                var n = (Component)k.MemberwiseClone();
                n.gameObject = c;
                if (n is MonoBehaviour s) { s.despierto = s.iniciado = false; }
                c.componentes.Add(n);
                mapa[k] = n;
            }
            foreach (Transform h in o.transform.hijos)
            {
                Copiar(h.gameObject, c.transform, mapa);
            }
            return c;
        }

        // Field values are copied; arrays are new, and what pointed into the template points into the copy.
        static void Reasignar(Component k, Dictionary<Object, Object> mapa)
        {
            for (Type t = k.GetType(); t != typeof(Component); t = t.BaseType)
            {
                // Every instance field is copied and remapped, private ones included. Unity copies
                // only serialized fields and leaves the others at their initial values.
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(k);
                    if (v is Object o && mapa.TryGetValue(o, out Object n))
                    {
                        f.SetValue(k, n);
                    }
                    else if (v is Array a)
                    {
                        var c = (Array)a.Clone();
                        for (int i = 0; i < c.Length; i++)
                        {
                            if (c.GetValue(i) is Object e && mapa.TryGetValue(e, out Object m)) { c.SetValue(m, i); }
                        }
                        f.SetValue(k, c);
                    }
                }
            }
        }

        public static void Destroy(Object obj) { Destroy(obj, 0); }

        public static void Destroy(Object obj, float t)
        {
            if (obj != null) { Motor.destruir.Add((obj, t)); }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            (target as GameObject ?? ((Component)target).gameObject).persistente = true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> componentes = new List<Component>();
        internal bool activo = true;
        internal bool persistente;

        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            componentes.Add(new Transform { gameObject = this });
            if (!Motor.plantillas) { Motor.objetos.Add(this); }
        }

        public Transform transform { get { return (Transform)componentes[0]; } }

        public bool activeSelf { get { return activo; } }

        public bool activeInHierarchy
        {
            get { return activo && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value) { activo = value; }

        public T GetComponent<T>() where T : class
        {
            return componentes.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>() where T : class
        {
            return componentes.OfType<T>().ToArray();
        }

        /// <summary>
        /// Inactive children are searched too, unlike Unity's GetComponentInChildren, which skips
        /// inactive objects by default.
        /// </summary>
        public T GetComponentInChildren<T>() where T : class
        {
            return Todos().Select(o => o.GetComponent<T>()).FirstOrDefault(k => k != null);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var k = new T { gameObject = this };
            componentes.Add(k);
            return k;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Motor.objetos.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
        }

        // This object and all below it, depth first.
        internal IEnumerable<GameObject> Todos()
        {
            return new[] { this }.Concat(transform.hijos.SelectMany(h => h.gameObject.Todos()));
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public string tag { get { return gameObject.tag; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }

        public T GetComponentInChildren<T>() where T : class { return gameObject.GetComponentInChildren<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool despierto, iniciado;

        public void StartCoroutine(string methodName)
        {
            Motor.Corrutina(this, (System.Collections.IEnumerator)Motor.Metodo(GetType(), methodName).Invoke(this, null));
        }
    }

    // Positions are kept relative to the parent, so children follow it; rotation is only stored.
    public class Transform : Component
    {
        internal readonly List<Transform> hijos = new List<Transform>();

        public Transform parent { get; private set; }
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion rotation = Quaternion.identity;

        public Vector3 position
        {
            // A parent's rotation and scale do not affect its children's world position here, as
            // they do in Unity.
            get { return parent is null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent is null ? value : value - parent.position; }
        }

        public int childCount { get { return hijos.Count; } }

        public Transform GetChild(int index) { return hijos[index]; }

        public void SetParent(Transform p)
        {
            Vector3 mundo = position;
            parent?.hijos.Remove(this);
            parent = p;
            p?.hijos.Add(this);
            position = mundo;
        }

        public bool IsChildOf(Transform p)
        {
            return this == p || parent != null && parent.IsChildOf(p);
        }

        /// <summary>
        /// Moves along the world axes, whereas Unity's Translate moves in the object's own space by
        /// default.
        /// </summary>
        public void Translate(Vector3 translation) { position += translation; }

        /// <summary>
        /// The body is empty, so the rotation stays as it was, unlike Unity, which turns the
        /// transform.
        /// </summary>
        public void Rotate(float xAngle, float yAngle, float zAngle) { }
    }
}
