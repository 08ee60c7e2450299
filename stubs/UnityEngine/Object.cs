// Stand-in for the Unity engine's object model (Object, GameObject, Component and the components the
// scripts use): a plain replacement written for this project, not the engine's code. Host runs it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		internal bool destroyed;
		private string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// As in the engine, an object that is null or destroyed reads false and equals null.
		public static implicit operator bool(Object o){ return (object)o != null && !o.destroyed; }
		public static bool operator ==(Object a, Object b){ bool aLive = a, bLive = b; return aLive || bLive ? (object)a == (object)b : true; }
		public static bool operator !=(Object a, Object b){ return !(a == b); }
		public override bool Equals(object o){ return base.Equals(o); }
		public override int GetHashCode(){ return base.GetHashCode(); }

		/// <summary>
		/// Marks the object destroyed at once, so it reads false straight after the call, unlike
		/// Unity, which destroys it only after the current Update loop.
		/// </summary>
		public static void Destroy(Object o){
			GameObject go = o as GameObject;
			if(go != null){
				Host.DestroyObject(go);
			} else {
				((Component)o).gameObject.components.Remove((Component)o);
				o.destroyed = true;
			}
		}

		public static void DontDestroyOnLoad(Object o){
			GameObject go = o as GameObject;
			(go != null ? go : ((Component)o).gameObject).kept = true;
		}
	}

	public sealed class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool kept;
		private bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") {}

		public GameObject(string name){
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (!transform.parent || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value){
			active = value;
			Host.Awaken();
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		private Component AddComponent(Type type){
			foreach(RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true)){
				if(components.Find(c => r.type.IsInstanceOfType(c)) == null){
					AddComponent(r.type);
				}
			}
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			Host.Awaken();
			return component;
		}

		public T GetComponent<T>() where T : Component {
			return (T)components.Find(c => c is T);
		}

		// Calls the method of that name on every component that has one, as the engine's messages do.
		public void SendMessage(string methodName, object value = null){
			foreach(Component c in components.ToArray()){
				MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				// When no component has the method, nothing happens in this stub, unlike Unity,
				// whose SendMessage logs an error by default when nothing receives it.
				if(m != null && !c.destroyed){
					m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new object[] { value }, null);
				}
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken;
		internal bool started;

		public void StartCoroutine(IEnumerator routine){
			Host.StartRoutine(this, routine);
		}

		internal void Call(string method){
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			if(m != null){
				m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
		}
	}

	// Positions and angles are kept relative to the parent; the world values add the parents' ones.
	public class Transform : Component {
		public Transform parent;
		public Vector3 localPosition;
		public Vector3 localEulerAngles;
		public Vector3 localScale = Vector3.one;

		public Vector3 position {
			// Only the parents' positions are added here, and their rotation and scale are
			// ignored, unlike Unity, which applies each parent's full transform; eulerAngles
			// likewise sums angles where Unity composes rotations.
			get { return parent ? parent.position + localPosition : localPosition; }
			set { localPosition = parent ? value - parent.position : value; }
		}

		public Vector3 eulerAngles {
			get { return parent ? parent.eulerAngles + localEulerAngles : localEulerAngles; }
			set { localEulerAngles = parent ? value - parent.eulerAngles : value; }
		}

		public Transform FindChild(string childName){
			GameObject child = Host.objects.Find(o => !o.destroyed && o.transform.parent == this && o.name == childName);
			return child ? child.transform : null;
		}

		public void Rotate(Vector3 eulers){
			localEulerAngles = localEulerAngles + eulers;
		}
	}

	public class AudioSource : Behaviour {
		public float volume = 1f;
		public bool mute;
		public bool ignoreListenerVolume;
	}

	public class Collider : Component {
	}

	public class NavMeshAgent : Behaviour {
		public bool updatePosition = true;
		public bool updateRotation = true;
		public bool stopped;

		public void Stop(bool stopUpdates){
			stopped = true;
		}
	}

	public class Texture : Object {
	}

	public class Texture2D : Texture {
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds){
			this.seconds = seconds;
		}
	}

	public class WaitForEndOfFrame {
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		public Type type;

		public RequireComponent(Type type){
			this.type = type;
		}
	}
}
