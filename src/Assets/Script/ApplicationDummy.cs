using UnityEngine;

namespace TestEffect
{
    /// <summary>
    /// Only holds serialized fields; its Start and Update do nothing.
    /// </summary>
    public class ApplicationDummy : MonoBehaviour
    {
        [SerializeField] private TestCutinBackGround _CutinBackground;
        [SerializeField] private bool _Action;

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {
            
        }
    }
}
