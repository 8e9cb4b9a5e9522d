/*
 * Picks a weighted random transition each time the animator state is entered. Awake builds running
 * sums of the weights. For example, weights 1, 2, 1 give sums 1, 3, 4; a roll of 2.5 lands in slot
 * 1, and transitionIndex is set to 2, because the indices start at one.
 */
using System.Collections.Generic;
using UnityEngine;

public class RandomNextAnimation : StateMachineBehaviour
{
    public List<float> probabilities = new List<float>();
        
    float[] probabilitiesSum;
    private int count;

    void Awake()
    {
        count = probabilities.Count;
        
        if (count <= 0) return;

        probabilitiesSum = new float[count];
        probabilitiesSum[0] = probabilities[0];
        for (int i = 1; i < count; i++)
        {
            probabilitiesSum[i] = probabilitiesSum[i - 1] + probabilities[i];
        }
    }

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        OnState(animator);
    }
    
    void OnState(Animator animator)
    {
        if(count <=0) return;
        var prob = Random.Range(0.0f, probabilitiesSum[count - 1]);

        int index = 0;
        
        for (int i = 0; i < count; i++)
        {
            if (prob < probabilitiesSum[i])
            {
                index = i;
                break;
            }
        }
        
        animator.SetInteger("transitionIndex", index + 1  );
    }
    
}
