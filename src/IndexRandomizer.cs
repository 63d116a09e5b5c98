/*
 * Each time the animator state is entered, writes a random integer in [min, max) to the animator
 * integer parameter named indexName.
 */
using UnityEngine;

public class IndexRandomizer : StateMachineBehaviour
{

    public int min;
    public int max;
    public string indexName = "index";

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        int random = Random.Range(min, max);

        animator.SetInteger(indexName, random);

    }
}
