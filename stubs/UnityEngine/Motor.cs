// Stand-in for the Unity engine's player loop: scene loading, Awake and Start, the frame order
// (FixedUpdate, physics, Update, coroutines one step a frame, late destroys, a pending scene load)
// and box-overlap physics. Not part of Unity's API; the player drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Motor
    {
        public const float paso = 0.02f;

        // Every object of the loaded scenes, in creation order; prefabs built while plantillas is set stay out.
        public static readonly List<GameObject> objetos = new List<GameObject>();
        public static bool plantillas;
        // Builds scene i in code, as Unity would load it from its file.
        public static Action<int> constructor;

        internal static readonly List<(Object, float)> destruir = new List<(Object, float)>();
        internal static int escenaPendiente = -1;
        static readonly List<(MonoBehaviour, IEnumerator)> corrutinas = new List<(MonoBehaviour, IEnumerator)>();
        static HashSet<(Collider, Collider)> contactos = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string), MethodInfo> metodos = new Dictionary<(Type, string), MethodInfo>();

        public static void Reiniciar()
        {
            foreach (GameObject o in objetos) { Marcar(o); }
            objetos.Clear();
            destruir.Clear();
            corrutinas.Clear();
            contactos.Clear();
            escenaPendiente = -1;
            Application.cerrado = false;
            Time.timeScale = 1;
            Input.teclas.Clear();
            Input.acceleration = Vector3.zero;
        }

        public static void CargarEscena(int i)
        {
            foreach (GameObject o in objetos.Where(o => !o.persistente && o.transform.parent is null).ToList())
            {
                Eliminar(o);
            }
            Application.loadedLevel = i;
            constructor(i);
            Despertar(objetos.ToList());
        }

        public static void Cuadro()
        {
            Despertar(objetos.ToList());
            foreach (MonoBehaviour s in Activos<MonoBehaviour>().Where(s => !s.iniciado))
            {
                s.iniciado = true;
                Llamar(s, "Start");
            }
            if (Time.timeScale > 0)
            {
                // FixedUpdate and physics run exactly once a frame here. Unity runs them once per
                // elapsed fixed step, which can be zero or several times a frame.
                foreach (MonoBehaviour s in Activos<MonoBehaviour>()) { Llamar(s, "FixedUpdate"); }
                Fisica();
            }
            foreach (MonoBehaviour s in Activos<MonoBehaviour>().Where(s => s.iniciado)) { Llamar(s, "Update"); }
            // Each coroutine advances every frame whatever it yielded, so a WaitForSeconds resumes
            // on the next frame, unlike Unity.
            foreach (var c in corrutinas.ToList())
            {
                bool sigue = false;
                try { sigue = c.Item2.MoveNext(); }
                catch (Exception e) { Console.Error.WriteLine(e); }
                if (!sigue) { corrutinas.Remove(c); }
            }
            for (int i = destruir.Count - 1; i >= 0; i--)
            {
                (Object o, float t) = destruir[i];
                destruir[i] = (o, t - Time.deltaTime);
                if (t <= 0)
                {
                    destruir.RemoveAt(i);
                    Eliminar(o);
                }
            }
            corrutinas.RemoveAll(c => c.Item1.destruido);
            Input.teclas.Clear();
            if (escenaPendiente >= 0)
            {
                int i = escenaPendiente;
                escenaPendiente = -1;
                CargarEscena(i);
            }
        }

        // Awake, once, on each script of the given objects that are active.
        internal static void Despertar(IEnumerable<GameObject> gos)
        {
            // An object activated with SetActive gets Awake here at the next frame. Unity calls
            // Awake at once, together with OnEnable, which this loop never calls.
            foreach (MonoBehaviour s in gos.Where(o => o.activeInHierarchy).SelectMany(o => o.componentes.OfType<MonoBehaviour>()).ToList())
            {
                if (!s.despierto)
                {
                    s.despierto = true;
                    Llamar(s, "Awake");
                }
            }
        }

        internal static void Corrutina(MonoBehaviour s, IEnumerator rutina)
        {
            corrutinas.Add((s, rutina));
            rutina.MoveNext();
        }

        internal static MethodInfo Metodo(Type t, string nombre)
        {
            if (!metodos.TryGetValue((t, nombre), out MethodInfo m))
            {
                m = metodos[(t, nombre)] = t.GetMethod(nombre, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            return m;
        }

        // Unity calls these private methods by name; a script's exception is printed and the frame goes on.
        static void Llamar(MonoBehaviour s, string metodo, params object[] args)
        {
            MethodInfo m = Metodo(s.GetType(), metodo);
            if (m is null) { return; }
            try { m.Invoke(s, args); }
            catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); }
        }

        // The enabled components of type T on active objects, in creation order.
        static List<T> Activos<T>() where T : Behaviour
        {
            return objetos.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.componentes.OfType<T>()).Where(b => b.enabled).ToList();
        }

        static void Fisica()
        {
            List<Collider> cs = Activos<Collider>();
            var ahora = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < cs.Count; i++)
            {
                for (int j = i + 1; j < cs.Count; j++)
                {
                    Collider a = cs[i], b = cs[j];
                    if (a.GetComponent<Rigidbody>() is null && b.GetComponent<Rigidbody>() is null || !Tocan(a, b)) { continue; }
                    ahora.Add((a, b));
                    if (contactos.Contains((a, b))) { continue; }
                    // Only enter events and trigger exits are sent. Unity also calls
                    // OnCollisionExit and the Stay callbacks, which never come here.
                    if (a.isTrigger || b.isTrigger)
                    {
                        Enviar(a, "OnTriggerEnter", b);
                        Enviar(b, "OnTriggerEnter", a);
                    }
                    else
                    {
                        Enviar(a, "OnCollisionEnter", new Collision(b.gameObject));
                        Enviar(b, "OnCollisionEnter", new Collision(a.gameObject));
                    }
                }
            }
            var vivos = new HashSet<Collider>(cs);
            foreach ((Collider a, Collider b) in contactos.Where(p => !ahora.Contains(p) && vivos.Contains(p.Item1) && vivos.Contains(p.Item2)))
            {
                if (a.isTrigger || b.isTrigger)
                {
                    Enviar(a, "OnTriggerExit", b);
                    Enviar(b, "OnTriggerExit", a);
                }
            }
            contactos = ahora;
        }

        // Each collider is a box at its object's position, localScale wide.
        static bool Tocan(Collider a, Collider b)
        {
            Vector3 pa = a.transform.position, pb = b.transform.position, sa = a.transform.localScale, sb = b.transform.localScale;
            return Math.Abs(pa.x - pb.x) * 2 < Math.Abs(sa.x) + Math.Abs(sb.x)
                && Math.Abs(pa.y - pb.y) * 2 < Math.Abs(sa.y) + Math.Abs(sb.y)
                && Math.Abs(pa.z - pb.z) * 2 < Math.Abs(sa.z) + Math.Abs(sb.z);
        }

        static void Enviar(Collider c, string metodo, object arg)
        {
            foreach (MonoBehaviour s in c.gameObject.componentes.OfType<MonoBehaviour>().ToList())
            {
                Llamar(s, metodo, arg);
            }
        }

        static void Eliminar(Object o)
        {
            if (o.destruido) { return; }
            if (o is Component k)
            {
                k.gameObject.componentes.Remove(k);
                o.destruido = true;
                return;
            }
            var go = (GameObject)o;
            go.transform.parent?.hijos.Remove(go.transform);
            foreach (GameObject d in go.Todos().ToList())
            {
                objetos.Remove(d);
                Marcar(d);
            }
        }

        static void Marcar(GameObject go)
        {
            go.destruido = true;
            foreach (Component k in go.componentes) { k.destruido = true; }
        }
    }
}
