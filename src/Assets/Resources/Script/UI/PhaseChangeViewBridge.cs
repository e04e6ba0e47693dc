/*
 * Shows a from-to phase change: Instantiate spawns the prefab and attaches the phase-change sound
 * to OnPlaySE, Play fills in both numbers and plays the Play state, and Hidden plays the Hiden
 * state.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// フェーズが切り替わりました的な表示 ex.[1][to][2]
/// </summary>
public class PhaseChangeViewBridge : MonoBehaviour
{
    [SerializeField] private Text from;
    [SerializeField] private Text to;
    [SerializeField] private GameOverray.AnimatorPlayOneShot animator;

    public UnityEvent OnPlayEnd {get { return animator.OnPlayEnd; }}

    public static PhaseChangeViewBridge Instantiate()
    {
        var prefab = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceBattleUI.prefabPhaseChange;
        var instance = Instantiate(prefab); 
        var script = instance.GetComponent<PhaseChangeViewBridge>();
        script.animator.OnPlaySE.AddListener(() =>
            {
                Debug.Log("Sounds!");
                SingletonMonoBehaviour<SoundManager>.Instance.createPhaseChange();
            }
        );
        return script;
    }

	public void Play(int from, int to)
	{
        gameObject.SetActive(true);
		// The parameters shadow the Text fields, so this. selects the fields.
		this.from.text = from.ToString();
		this.to.text = to.ToString();
		animator.Play("Play");
	}

    public void Hidden()
    {
        // Hidden does not activate the object, so it needs Play to have made the object active
        // first; a coroutine cannot start on an inactive object.
        animator.Play("Hiden");
    }
}
