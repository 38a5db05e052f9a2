/*
 * Draws a row of five star sprites for a grade number, which arrives by message. SetStar handles
 * grades up to 10 and beyond with two full-star sprites. The Rare, Unique and Legend variants fill
 * stars with a sprite name looked up by rarity 3, 4 or 5. Every variant hides all five stars for a
 * grade of 0.
 */
using UnityEngine;

public class Set_Star_Grade : MonoBehaviour {
	/// <summary>
	/// Needs at least five sprites, because every loop reaches index 4.
	/// </summary>
	public UISprite[] Sprite_Star;

	void SetStar (int numb_) {
		for (int Loop = 0; Loop < 5; Loop++) {
			Sprite_Star [Loop].enabled = true;
			Sprite_Star [Loop].alpha = 1.0f;
		}
		// For 0 to 5 stars, empties are drawn at 0.7 alpha and the first numb_ are full at 1.0; 3
		// gives 3 full and 2 empty. A negative value leaves all five empty.
		if (numb_ <= 5) {
			for (int Loop = 0; Loop < 5; Loop++) {
				Sprite_Star [Loop].spriteName = "star_empty";
				Sprite_Star [Loop].alpha = 0.7f;
			}
			for (int Loop = 0; Loop < numb_; Loop++) {
				Sprite_Star [Loop].spriteName = "star_full";
				Sprite_Star [Loop].alpha = 1.0f;
			}
		} else if (numb_ > 5 && numb_ <= 10) {
			// For 6 to 10, all five are full and the first numb_ - 5 use star_full_2; 7 gives 2
			// star_full_2 and 3 star_full.
			int Star_Full_2 = numb_ - 5;
			for (int Loop = 0; Loop < 5; Loop++) {
				Sprite_Star [Loop].spriteName = "star_full";
			}
			for (int Loop = 0; Loop < Star_Full_2; Loop++) {
				Sprite_Star [Loop].spriteName = "star_full_2";
			}
		} else {
			for (int Loop = 0; Loop < 5; Loop++) {
				Sprite_Star [Loop].spriteName = "star_full_2";
			}
		}

		// Zero hides every star instead of drawing five empty ones.
		if (numb_ == 0) {
			for (int Loop = 0; Loop < 5; Loop++) {
				Sprite_Star [Loop].enabled = false;
			}
		}
	}
	//--------------------- rare-------------------
	void SetStar_Rare (int numb_) {
		for (int Loop = 0; Loop < 5; Loop++) {
			Sprite_Star [Loop].enabled = true;
			Sprite_Star [Loop].alpha = 1.0f;
		}
		// Up to five stars are filled with the rarity-3 sprite. Above five, all five use it at the
		// alpha reset above.
		if (numb_ <= 5) {
			for (int Loop = 0; Loop < 5; Loop++) {
				Sprite_Star [Loop].spriteName = "star_empty";
				Sprite_Star [Loop].alpha = 0.7f;
			}
			for (int Loop = 0; Loop < numb_; Loop++) {
				Sprite_Star [Loop].spriteName = DataBaseScript.instance.Get_String_Sprite_Star_Name_By_Rare(3);
				Sprite_Star [Loop].alpha = 1.0f;
			}
		} else {
			for (int Loop = 0; Loop < 5; Loop++) {
				Sprite_Star [Loop].spriteName = DataBaseScript.instance.Get_String_Sprite_Star_Name_By_Rare(3);
			}
		}

		if (numb_ == 0) {
			for (int Loop = 0; Loop < 5; Loop++) {
				Sprite_Star [Loop].enabled = false;
			}
		}
	}
	//--------------------- Unique-------------------
	void SetStar_Unique (int numb_) {
		for (int Loop = 0; Loop < 5; Loop++) {
			Sprite_Star [Loop].enabled = true;
			Sprite_Star [Loop].alpha = 1.0f;
		}
		if (numb_ <= 5) {
			for (int Loop = 0; Loop < 5; Loop++) {
				Sprite_Star [Loop].spriteName = "star_empty";
				Sprite_Star [Loop].alpha = 0.7f;
			}
			for (int Loop = 0; Loop < numb_; Loop++) {
				Sprite_Star[Loop].spriteName = DataBaseScript.instance.Get_String_Sprite_Star_Name_By_Rare(4);
				Sprite_Star [Loop].alpha = 1.0f;
			}
		} else {
			for (int Loop = 0; Loop < 5; Loop++) {
				Sprite_Star[Loop].spriteName = DataBaseScript.instance.Get_String_Sprite_Star_Name_By_Rare(4);
			}
		}

		if (numb_ == 0) {
			for (int Loop = 0; Loop < 5; Loop++) {
				Sprite_Star [Loop].enabled = false;
			}
		}
	}
	//--------------------- Legend-------------------
	void SetStar_Legend (int numb_) {
		for (int Loop = 0; Loop < 5; Loop++) {
			Sprite_Star [Loop].enabled = true;
			Sprite_Star [Loop].alpha = 1.0f;
		}
		// Same filling as the Unique variant, but with the rarity-5 sprite name.
		if (numb_ <= 5) {
			for (int Loop = 0; Loop < 5; Loop++) {
				Sprite_Star [Loop].spriteName = "star_empty";
				Sprite_Star [Loop].alpha = 0.7f;
			}
			for (int Loop = 0; Loop < numb_; Loop++) {
              Sprite_Star[Loop].spriteName = DataBaseScript.instance.Get_String_Sprite_Star_Name_By_Rare(5);
				Sprite_Star [Loop].alpha = 1.0f;
			}
		} else {
			for (int Loop = 0; Loop < 5; Loop++) {
              Sprite_Star[Loop].spriteName = DataBaseScript.instance.Get_String_Sprite_Star_Name_By_Rare(5);
			}
		}

		if (numb_ == 0) {
			for (int Loop = 0; Loop < 5; Loop++) {
				Sprite_Star [Loop].enabled = false;
			}
		}
	}

}
