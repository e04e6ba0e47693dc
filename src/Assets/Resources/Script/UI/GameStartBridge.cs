/*
 * Wraps the game-start animation: Instantiate spawns the prefab from ResourceManager and attaches
 * the game-start sound to its OnPlaySE event, and Play activates the object before playing the
 * Play state.
 */
using UnityEngine;
using UnityEngine.Events;

public class GameStartBridge : MonoBehaviour
{
    [SerializeField] private GameOverray.AnimatorPlayOneShot animator;

    /// <summary>
    /// This returns the animator's own event object, so listeners added here fire when the
    /// animation ends.
    /// </summary>
    public UnityEvent OnPlayEnd { get { return animator.OnPlayEnd; } }

    public static GameStartBridge Instantiate()
    {
        var prefab = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceBattleUI.prefabGameStart;
        var instance = Instantiate(prefab); 
        var script = instance.GetComponent<GameStartBridge>();
        script.animator.OnPlaySE.AddListener(() =>
            {
                Debug.Log("GameStart!");
                SingletonMonoBehaviour<SoundManager>.Instance.createGameStart();
            }
        );
        return script;
    }

	public void Play()
	{
		// Activation comes first because the animator's coroutine cannot start on an inactive
		// object.
		gameObject.SetActive(true);
		animator.Play("Play");
	}
}
