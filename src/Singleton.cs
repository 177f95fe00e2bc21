using UnityEngine;

// Base class for all singleton game-objects and script-only classes.
// Singleton ensures that there is only one instance of class type created.
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T m_instance;

	// Method can be used to get reference to singleton
	public static T Instance
	{
		get
		{
			if ( m_instance == null )
			{
				// Found lazily on first access and kept across scene loads, so callers may use it
				// before this component's Awake has run.
				m_instance = FindObjectOfType<T>();
				DontDestroyOnLoad(m_instance.gameObject);
			}

			return m_instance;
		}
	}

	// Method should be called once on awake of instance
	public virtual void Awake()
	{
		if ( m_instance == null )
		{
			m_instance = this as T;
			DontDestroyOnLoad( this );
		}
		else if ( this != m_instance )
		{
			// A second copy, such as one from a reloaded scene, removes its whole game object.
			Destroy( gameObject );
		}
	}
}
