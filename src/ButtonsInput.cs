/*
 * Sets one of QTracking's three answer flags per click and clears activeB, so later clicks are
 * ignored until it is set true again.
 */
using UnityEngine;

public class ButtonsInput : MonoBehaviour {

public static bool activeB = true;

	public void doAnswer1() {
		
		if(activeB){
			QTracking.answer1 = true;
			activeB = false;
		}
	}
	
	public void doAnswer2() {
		
		if(activeB){
			QTracking.answer2 = true;
			activeB = false;
		}
	}
	
	public void doAnswer3() {
		
		if(activeB){
			QTracking.answer3 = true;
			activeB = false;
		}
	}
}
