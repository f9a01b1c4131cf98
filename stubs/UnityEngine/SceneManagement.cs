/*
 * Stand-in for the Unity engine: the scripts name UnityEngine.SceneManagement in their using lines
 * but call nothing in it.
 */
namespace UnityEngine.SceneManagement {
	static class Placeholder { }
}
