/*
 * Tints carMat by the saved "SelectedCarNum" (default 1), with one fixed colour for each value
 * from 1 to 4. Any other value leaves the material unchanged, and every renderer sharing carMat
 * shows the tint.
 */
using UnityEngine;

public class SelectedCar : MonoBehaviour {

		public Material carMat;
	void Start ()
	{
		int carNum=PlayerPrefs.GetInt("SelectedCarNum",1);
		if(carNum==1){
			carMat.color=new Color(0.27450982f, 0.5176471f, 0.9529412f,1);
				return;

		}
		if(carNum==2){
			carMat.color=new Color(0.94509804f, 0.38431373f, 0.007843138f,1);
				return;
				
		}
		if(carNum==3){
			carMat.color=new Color(1.0f, 0.105882354f, 0.0f,1);
				return;
				
		}

		if(carNum==4){
			carMat.color=new Color(0.58431375f, 0.60784316f, 0.23137255f,1.0f);
				
		}
		
	}
}
