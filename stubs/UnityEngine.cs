// Stand-in for the Unity engine (UnityEngine): only the members that the game's scripts, the NGUI
// stand-in and the player call. Engine is the host's part: it steps the frame loop and resets the scene.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.UI
{
}

namespace UnityEngine
{
	public static class Engine
	{
		public static double time;
		public static float deltaTime;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<(double at, MonoBehaviour target, string method)> invokes = new List<(double, MonoBehaviour, string)>();
		internal static List<System.Action> nextFrame = new List<System.Action>();

		public static void Reset()
		{
			objects.Clear();
			invokes.Clear();
			nextFrame.Clear();
			time = 0;
			AudioListener.volume = 1;
			PlayerPrefs.values = null;
		}

		public static void Step( float seconds )
		{
			time += seconds;
			deltaTime = seconds;
			System.Action[] answers = nextFrame.ToArray();
			nextFrame.Clear();
			foreach( System.Action answer in answers )
				answer();
			foreach( GameObject go in objects.ToArray() )
				foreach( Component c in go.components.ToArray() )
				{
					if( !( c is MonoBehaviour m ) || !m.Live() )
						continue;
					if( !m.started )
					{
						m.started = true;
						m.Call( "Start", null );
					}
					if( m.Live() )
						m.Call( "Update", null );
				}
			for( int next = Due(); next >= 0; next = Due() )
			{
				var due = invokes[ next ];
				invokes.RemoveAt( next );
				due.target.Call( due.method, null );
			}
		}

		static int Due()
		{
			int best = -1;
			for( int i = 0; i < invokes.Count; i++ )
				if( invokes[ i ].at <= time + 1e-4 && ( best < 0 || invokes[ i ].at < invokes[ best ].at ) )
					best = i;
			return best;
		}
	}

	public class Object
	{
		public string name;

		/// <summary>
		/// The copy keeps the original's name, where Unity would add "(Clone)"; it always becomes a
		/// root.
		/// </summary>
		public static T Instantiate<T>( T original ) where T : Object
		{
			var map = new Dictionary<Object, Object>();
			GameObject copy = ( original as GameObject ).Copy( null, map );
			foreach( Object made in map.Values )
				( made as Component )?.Remap( map );
			copy.Wake();
			return copy as T;
		}

		/// <summary>
		/// Removes the object and its children at once, where Unity waits until the end of the
		/// frame; only GameObjects are accepted, while Unity also destroys components.
		/// </summary>
		public static void Destroy( Object original )
		{
			GameObject go = (GameObject)original;
			go.transform.parent = null;
			go.Remove();
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach( GameObject go in Engine.objects )
			{
				T found = go.activeInHierarchy ? go.GetComponent<T>() : null;
				if( found != null )
					return found;
			}
			return null;
		}
	}

	public class GameObject : Object
	{
		public Transform transform;
		/// <summary>
		/// Any string is accepted; Unity throws when the tag is not defined in the project.
		/// </summary>
		public string tag = "";
		internal List<Component> components = new List<Component>();
		internal bool destroyed;

		public GameObject( string name )
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add( transform );
			Engine.objects.Add( this );
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy { get { return activeSelf && !destroyed && ( transform.parent == null || transform.parent.gameObject.activeInHierarchy ); } }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add( c );
			Wake();
			return c;
		}

		public T GetComponent<T>()
		{
			foreach( Component c in components )
				if( c is T found )
					return found;
			return default( T );
		}

		public void SetActive( bool value )
		{
			activeSelf = value;
			Wake();
		}

		public void SendMessage( string method, object value = null )
		{
			if( !Deliver( method, value ) )
				Debug.LogError( "SendMessage " + method + " has no receiver!" );
		}

		public void SendMessageUpwards( string method, object value = null )
		{
			bool received = false;
			for( Transform t = transform; t != null; t = t.parent )
				received |= t.gameObject.Deliver( method, value );
			if( !received )
				Debug.LogError( "SendMessageUpwards " + method + " has no receiver!" );
		}

		internal bool Deliver( string method, object value )
		{
			bool received = false;
			if( activeInHierarchy )
				foreach( Component c in components.ToArray() )
					received |= c.Call( method, value );
			return received;
		}

		internal void Wake()
		{
			if( !activeInHierarchy )
				return;
			foreach( Component c in components.ToArray() )
				if( c is MonoBehaviour m && !m.awoken )
				{
					m.awoken = true;
					m.Call( "Awake", null );
				}
			foreach( Transform child in transform.children.ToArray() )
				child.gameObject.Wake();
		}

		internal GameObject Copy( Transform parent, Dictionary<Object, Object> map )
		{
			var copy = new GameObject( name ) { tag = tag, activeSelf = activeSelf };
			map[ this ] = copy;
			map[ transform ] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localScale = transform.localScale;
			foreach( Component c in components )
				if( c != transform )
				{
					Component made = (Component)c.Clone();
					made.gameObject = copy;
					copy.components.Add( made );
					map[ c ] = made;
				}
			foreach( Transform child in transform )
				child.gameObject.Copy( copy.transform, map );
			return copy;
		}

		internal void Remove()
		{
			destroyed = true;
			Engine.objects.Remove( this );
			Engine.invokes.RemoveAll( pending => pending.target.gameObject == this );
			foreach( Transform child in transform )
				child.gameObject.Remove();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public void SendMessageUpwards( string method, object value = null )
		{
			gameObject.SendMessageUpwards( method, value );
		}

		internal object Clone()
		{
			return MemberwiseClone();
		}

		internal bool Call( string method, object value )
		{
			MethodInfo found = null;
			for( System.Type t = GetType(); found == null && t != null; t = t.BaseType )
				found = t.GetMethod( method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly );
			if( found == null )
				return false;
			found.Invoke( this, found.GetParameters().Length == 0 ? null : new[] { value } );
			return true;
		}

		// A copied field that points into the original hierarchy is pointed at the copy.
		internal void Remap( Dictionary<Object, Object> map )
		{
			for( System.Type t = GetType(); t != typeof( Component ); t = t.BaseType )
				foreach( FieldInfo field in t.GetFields( BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly ) )
				{
					object value = field.GetValue( this );
					if( value is Object[] array )
					{
						array = (Object[])array.Clone();
						for( int i = 0; i < array.Length; i++ )
							if( array[ i ] != null && map.ContainsKey( array[ i ] ) )
								array[ i ] = map[ array[ i ] ];
						field.SetValue( this, array );
					}
					else if( value is Object o && map.ContainsKey( o ) )
						field.SetValue( this, map[ o ] );
				}
		}
	}

	public class MonoBehaviour : Component
	{
		public bool enabled = true;
		internal bool awoken, started;

		internal bool Live()
		{
			return enabled && gameObject.activeInHierarchy;
		}

		public void Invoke( string method, float seconds )
		{
			Engine.invokes.Add( ( Engine.time + seconds, this, method ) );
		}
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		/// <summary>
		/// Setting the parent keeps localPosition, so the world position moves; Unity's parent
		/// setter keeps the world position instead.
		/// </summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				parentTransform?.children.Remove( this );
				parentTransform = value;
				value?.children.Add( this );
			}
		}

		public Vector3 position
		{
			// Parent position plus local position only; Unity also applies the parent's rotation
			// and scale.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Transform GetChild( int index )
		{
			return children[ index ];
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3( float x, float y, float z )
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 one { get { return new Vector3( 1, 1, 1 ); } }

		public static Vector3 operator +( Vector3 a, Vector3 b )
		{
			return new Vector3( a.x + b.x, a.y + b.y, a.z + b.z );
		}

		public static Vector3 operator -( Vector3 a, Vector3 b )
		{
			return new Vector3( a.x - b.x, a.y - b.y, a.z - b.z );
		}

		public override string ToString()
		{
			// Prints x and y only; Unity's Vector3 prints all three components.
			return "(" + x + ", " + y + ")";
		}
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class AudioClip : Object
	{
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop;

		public void Play()
		{
			Debug.Log( "sound: " + clip.name + ( loop ? " (loop)" : "" ) );
		}

		public void PlayOneShot( AudioClip once )
		{
			Debug.Log( "sound: " + once.name );
		}

		public void Stop()
		{
			Debug.Log( "sound: stop " + clip?.name );
		}
	}

	public class ParticleSystem : Component
	{
		public void Play()
		{
			Debug.Log( "particles: " + gameObject.name + " at " + transform.position );
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public static class Application
	{
		public static void OpenURL( string url )
		{
			Debug.Log( "open URL: " + url );
		}
	}

	public static class Debug
	{
		public static void Log( object message )
		{
			System.Console.WriteLine( message );
		}

		public static void LogError( object message )
		{
			Log( "error: " + message );
		}
	}

	public static class WWW
	{
		public static string EscapeURL( string text )
		{
			return System.Net.WebUtility.UrlEncode( text );
		}
	}

	// Keeps ints in a file, so a second run remembers them.
	public static class PlayerPrefs
	{
		public static string file = "PlayerPrefs.txt";
		internal static Dictionary<string, int> values;

		static Dictionary<string, int> Values()
		{
			if( values == null )
			{
				values = new Dictionary<string, int>();
				if( System.IO.File.Exists( file ) )
					foreach( string line in System.IO.File.ReadAllLines( file ) )
						values[ line.Split( '=' )[ 0 ] ] = int.Parse( line.Split( '=' )[ 1 ] );
			}
			return values;
		}

		public static int GetInt( string key, int fallback = 0 )
		{
			return Values().TryGetValue( key, out int value ) ? value : fallback;
		}

		/// <summary>
		/// Writes the file on every call; Unity writes PlayerPrefs to disk on Save or when the
		/// application quits.
		/// </summary>
		public static void SetInt( string key, int value )
		{
			Values()[ key ] = value;
			Save();
		}

		public static void Save()
		{
			var lines = new List<string>();
			foreach( KeyValuePair<string, int> pair in Values() )
				lines.Add( pair.Key + "=" + pair.Value );
			System.IO.File.WriteAllLines( file, lines );
		}
	}
}
