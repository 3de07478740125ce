// Stand-in for the Unity engine's objects and components: only the members the scripts call,
// plus a constructor and AddComponent for the host that builds the scenes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class GameObject {
		public string name;
		public Transform transform = new Transform();
		internal List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new() {
			// Nothing runs on the new script here, unlike Unity, which calls Awake as the
			// component is added; Start waits for the next Engine.Frame.
			T componente = new T();
			componente.gameObject = this;
			components.Add(componente);
			return componente;
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}
	}

	public class Transform {
		public Vector3 position, localScale = new Vector3(1f, 1f, 1f);

		public void Translate(float x, float y, float z) {
			position = new Vector3(position.x + x, position.y + y, position.z + z);
		}
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string name { get { return gameObject.name; } }
		public Collider collider { get { return gameObject.GetComponent<Collider>(); } }
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public void StartCoroutine(string methodName) {
			Engine.StartCoroutine((System.Collections.IEnumerator)Engine.Call(this, methodName));
		}
	}

	// A box centred on its object, sized by the object's localScale.
	public class Collider : Component {
		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit();
			float entrada = 0f, saida = maxDistance;
			for(int eixo = 0; eixo < 3; eixo++)
			{
				float centro = transform.position[eixo], meio = Math.Abs(transform.localScale[eixo]) / 2f;
				float origem = ray.origin[eixo], direcao = ray.direction[eixo];
				if(direcao == 0f)
				{
					if(Math.Abs(origem - centro) > meio)
						return false;
					continue;
				}
				float t1 = (centro - meio - origem) / direcao, t2 = (centro + meio - origem) / direcao;
				entrada = Math.Max(entrada, Math.Min(t1, t2));
				saida = Math.Min(saida, Math.Max(t1, t2));
			}
			if(entrada > saida)
				return false;
			hitInfo.point = new Vector3(ray.origin.x + ray.direction.x * entrada, ray.origin.y + ray.direction.y * entrada, ray.origin.z + ray.direction.z * entrada);
			return true;
		}

		internal bool Overlaps(Collider outro) {
			for(int eixo = 0; eixo < 3; eixo++)
				if(Math.Abs(transform.position[eixo] - outro.transform.position[eixo]) * 2f >= Math.Abs(transform.localScale[eixo]) + Math.Abs(outro.transform.localScale[eixo]))
					return false;
			return true;
		}
	}

	public class TextMesh : Component {
		public string text;
	}

	public class Collision {
		public GameObject gameObject;
	}

	public class AudioClip {
		public string name;
	}

	public static class AudioSource {
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) {
			// Prints the clip's name instead of playing it, unlike Unity, which plays the clip at
			// that point.
			Console.WriteLine("sound " + clip.name);
		}
	}

	// Looks straight down: the screen point (x, y) is the ray from (x, 10, y) downward.
	public class Camera {
		public static Camera main = new Camera();

		public Ray ScreenPointToRay(Vector3 position) {
			return new Ray(new Vector3(position.x, 10f, position.y), new Vector3(0f, -1f, 0f));
		}
	}
}
