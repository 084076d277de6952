using UnityEngine;

public partial class Play : MonoBehaviour {

	// this script is to check the card tram when played.

	public void Tramcard_exist_check(){
		int sort_order; // for care of tram cards to check correctly
		bool exist2 = false;

		Transform[] children1 = gameObject.GetComponentsInChildren<Transform>(); // child that contain card's component are tram cards.
		
		foreach (Transform child in children1) {
			if(child.gameObject.name.Length<4){ // check card only - card tag is 3 size.
				 sort_order = child.gameObject.GetComponent<SpriteRenderer> ().sortingOrder;//card's sorting order is the card point [0-14]
				if(sort_order<4 || (sort_order>15 && sort_order<20)){ // only cards whose sorting order is below 4 or from 16 to 19
					
					if(child.gameObject.name[0]=='c' && card_suffling.final_tram==1){ // check the card's suit against the trump suit
							pause2=true; // only time card cheking with the tram cards has found so pause the game. will be in pause in update
							Time.timeScale = 0;
							exist2 = true;
							break;
					}else if(child.gameObject.name[0]=='d' && card_suffling.final_tram==2){
						pause2 = true; // similar like above
						Time.timeScale = 0;
						exist2 = true;
						break;
					}else if(child.gameObject.name[0]=='h' && card_suffling.final_tram==3){
							pause2 = true;
							Time.timeScale = 0;
							exist2 = true;
							break;
					}else if(child.gameObject.name[0]=='s' && card_suffling.final_tram==4){
							pause2 = true;
							Time.timeScale = 0;
							exist2 = true;
							break;
					}	
				}
			}
		}
		if (!exist2) {
			tram_control.tram_show_by_you=false; // cancel the tram when it wrongly made.
		}

	}


}
