/*
 * Animator state behaviour that adds no behaviour of its own.
 */
using UnityEngine;

public class movimiento : StateMachineBehaviour {


}
