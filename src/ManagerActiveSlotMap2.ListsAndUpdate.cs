/*
 * Sets up and drives the tap handling for one map with ten tower slots. Init helpers cache the
 * scene objects (per-slot turrets, OK icons, main panels, upgrade menus, buy buttons and their
 * greyed copies) into lists whose index is the slot number. They also set tags and the starting
 * gold. Each frame Update raycasts a left click, hands the hit to the ten slot handlers and then
 * to CheckHitOurTroops, and afterwards always calls CheckGold. The Check helpers keep the lists in
 * step. Only the chosen slot stays shown, and each buy button swaps for its greyed twin when gold
 * is short. ClickSells passes a value to SetGolds2 for each active turret and hides everything on
 * the sold slot.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public partial class ManagerActiveSlotMap2 : MonoBehaviour
{
	/// <summary>
	/// Unity accepts only tags already defined in the project's tag list, so each of these ten
	/// strings must exist there or the assignment throws at run time.
	/// </summary>
	void SetTagMenuUpgrade(){
		menu_upgrade1_chil.tag = "menu_upgrade1";
		menu_upgrade2_chil.tag = "menu_upgrade2";
		menu_upgrade3_chil.tag = "menu_upgrade3";
		menu_upgrade4_chil.tag = "menu_upgrade4";
		menu_upgrade5_chil.tag = "menu_upgrade5";
		menu_upgrade6_chil.tag = "menu_upgrade6";
		menu_upgrade7_chil.tag = "menu_upgrade7";
		menu_upgrade8_chil.tag = "menu_upgrade8";
		menu_upgrade9_chil.tag = "menu_upgrade9";
		menu_upgrade10_chil.tag = "menu_upgrade10";
	}
	/// <summary>
	/// Pairs each object with the tag at the same position (obj1 gets tag1, obj10 gets tag10), so
	/// the caller's argument order alone decides which slot gets which tag.
	/// </summary>
	void SetTagTower(GameObject obj1, GameObject obj2, GameObject obj3, GameObject obj4, GameObject obj5, GameObject obj6, GameObject obj7, GameObject obj8, GameObject obj9, GameObject obj10, string tag1,string tag2, string tag3, string tag4, string tag5, string tag6, 
		string tag7, string tag8, string tag9, string tag10){
		obj1.tag = tag1;
		obj2.tag = tag2;
		obj3.tag = tag3;
		obj4.tag = tag4;
		obj5.tag = tag5;
		obj6.tag = tag6;
		obj7.tag = tag7;
		obj8.tag = tag8;
		obj9.tag = tag9;
		obj10.tag = tag10;
	}
	/// <summary>
	/// Sets only click1, click2, click3, click6, click7 and click8; click_upgrade and any other
	/// counter keep their values, unlike SetClickZero.
	/// </summary>
	void SetClick0(int click11, int click22, int click33, int click66, int click77, int click88){
		click1 = click11;
		click2 = click22;
		click3 = click33;
		click6 = click66;
		click7 = click77;
		click8 = click88;
	}
	/// <summary>
	/// This builder replaces listMinigun with a new list, so calling it again leaves exactly ten
	/// entries. The other AddList builders append to lists created elsewhere, so a second call
	/// doubles their length.
	/// </summary>
	void AddListMinigun(){
		listMinigun = new List<GameObject>();
		// Insertion order sets the index: minigun1 lands at index 0, and every per-slot list uses
		// the same slot-to-index mapping, which the loops below rely on.
		listMinigun.Add(minigun1);
		listMinigun.Add(minigun2);
		listMinigun.Add(minigun3);
		listMinigun.Add(minigun4);
		listMinigun.Add(minigun5);
		listMinigun.Add(minigun6);
		listMinigun.Add(minigun7);
		listMinigun.Add(minigun8);
		listMinigun.Add(minigun9);
		listMinigun.Add(minigun10);
	}
	void AddListIconOK(){
		listIconOk = new List<GameObject>();
		listIconOk.Add(icon_ok);
		listIconOk.Add(icon_ok2);
		listIconOk.Add(icon_ok3);
		listIconOk.Add(icon_ok4);
		listIconOk.Add(icon_ok5);
		listIconOk.Add(icon_ok6);
		listIconOk.Add(icon_ok7);
		listIconOk.Add(icon_ok8);
		listIconOk.Add(icon_ok9);
		listIconOk.Add(icon_ok10);
	}
	void AddListMainMenuPanels(){
		// listMainMenuPanel must already be created before this runs; panel N ends up at index
		// N-1, matching the index passed to CheckIndexActiveManiMenuPanel.
		listMainMenuPanel.Add(menu_mainpanel1);
		listMainMenuPanel.Add(menu_mainpanel2);
		listMainMenuPanel.Add(menu_mainpanel3);
		listMainMenuPanel.Add(menu_mainpanel4);
		listMainMenuPanel.Add(menu_mainpanel5);
		listMainMenuPanel.Add(menu_mainpanel6);
		listMainMenuPanel.Add(menu_mainpanel7);
		listMainMenuPanel.Add(menu_mainpanel8);
		listMainMenuPanel.Add(menu_mainpanel9);
		listMainMenuPanel.Add(menu_mainpanel10);

	}
	void AddListMenuUpgrade(){
		listMenuUpgrade.Add(menu_upgrade);
		listMenuUpgrade.Add(menu_upgrade2);
		listMenuUpgrade.Add(menu_upgrade3);
		listMenuUpgrade.Add(menu_upgrade4);
		listMenuUpgrade.Add(menu_upgrade5);
		listMenuUpgrade.Add(menu_upgrade6);
		listMenuUpgrade.Add(menu_upgrade7);
		listMenuUpgrade.Add(menu_upgrade8);
		listMenuUpgrade.Add(menu_upgrade9);
		listMenuUpgrade.Add(menu_upgrade10);
	}
	void AddListFiregun(){
		listFiregun.Add(firegun1);
		listFiregun.Add(firegun2);
		listFiregun.Add(firegun3);
		listFiregun.Add(firegun4);
		listFiregun.Add(firegun5);
		listFiregun.Add(firegun6);
		listFiregun.Add(firegun7);
		listFiregun.Add(firegun8);
		listFiregun.Add(firegun9);
		listFiregun.Add(firegun10);
	}
	void AddListIcegun(){
		listIcegun.Add(shootice1);
		listIcegun.Add(shootice2);
		listIcegun.Add(shootice3);
		listIcegun.Add(shootice4);
		listIcegun.Add(shootice5);
		listIcegun.Add(shootice6);
		listIcegun.Add(shootice7);
		listIcegun.Add(shootice8);
		listIcegun.Add(shootice9);
		listIcegun.Add(shootice10);
	}
	void AddListRocketgun(){
		listRocketgun.Add(rocketgun1);
		listRocketgun.Add(rocketgun2);
		listRocketgun.Add(rocketgun3);
		listRocketgun.Add(rocketgun4);
		listRocketgun.Add(rocketgun5);
		listRocketgun.Add(rocketgun6);
		listRocketgun.Add(rocketgun7);
		listRocketgun.Add(rocketgun8);
		listRocketgun.Add(rocketgun9);
		listRocketgun.Add(rocketgun10);
	}
	void AddListLasergun(){
		listLasergun.Add(lasergun1);
		listLasergun.Add(lasergun2);
		listLasergun.Add(lasergun3);
		listLasergun.Add(lasergun4);
		listLasergun.Add(lasergun5);
		listLasergun.Add(lasergun6);
		listLasergun.Add(lasergun7);
		listLasergun.Add(lasergun8);
		listLasergun.Add(lasergun9);
		listLasergun.Add(lasergun10);
	}
	void AddListMenuLaserGun(){
		listMenuLasergun.Add(menu_lasergun1);
		listMenuLasergun.Add(menu_lasergun2);
		listMenuLasergun.Add(menu_lasergun3);
		listMenuLasergun.Add(menu_lasergun4);
		listMenuLasergun.Add(menu_lasergun5);
		listMenuLasergun.Add(menu_lasergun6);
		listMenuLasergun.Add(menu_lasergun7);
		listMenuLasergun.Add(menu_lasergun8);
		listMenuLasergun.Add(menu_lasergun9);
		listMenuLasergun.Add(menu_lasergun10);
	}
	void AddListMenuLaserGunDis(){
		listMenuLasergunDis.Add(menu_lasergun1_dis);
		listMenuLasergunDis.Add(menu_lasergun2_dis);
		listMenuLasergunDis.Add(menu_lasergun3_dis);
		listMenuLasergunDis.Add(menu_lasergun4_dis);
		listMenuLasergunDis.Add(menu_lasergun5_dis);
		listMenuLasergunDis.Add(menu_lasergun6_dis);
		listMenuLasergunDis.Add(menu_lasergun7_dis);
		listMenuLasergunDis.Add(menu_lasergun8_dis);
		listMenuLasergunDis.Add(menu_lasergun9_dis);
		listMenuLasergunDis.Add(menu_lasergun10_dis);
	}
	void AddListMenuFireGun(){
		listMenuFiregun.Add(menu_firegun1);
		listMenuFiregun.Add(menu_firegun2);
		listMenuFiregun.Add(menu_firegun3);
		listMenuFiregun.Add(menu_firegun4);
		listMenuFiregun.Add(menu_firegun5);
		listMenuFiregun.Add(menu_firegun6);
		listMenuFiregun.Add(menu_firegun7);
		listMenuFiregun.Add(menu_firegun8);
		listMenuFiregun.Add(menu_firegun9);
		listMenuFiregun.Add(menu_firegun10);
	}
	void AddListMenuFireGunDis(){
		listMenuFiregunDis.Add(menu_firegun1_dis);
		listMenuFiregunDis.Add(menu_firegun2_dis);
		listMenuFiregunDis.Add(menu_firegun3_dis);
		listMenuFiregunDis.Add(menu_firegun4_dis);
		listMenuFiregunDis.Add(menu_firegun5_dis);
		listMenuFiregunDis.Add(menu_firegun6_dis);
		listMenuFiregunDis.Add(menu_firegun7_dis);
		listMenuFiregunDis.Add(menu_firegun8_dis);
		listMenuFiregunDis.Add(menu_firegun9_dis);
		listMenuFiregunDis.Add(menu_firegun10_dis);
	}
	void AddListMenuMinigun(){
		listMenuMinigun.Add(menu_minigun1);
		listMenuMinigun.Add(menu_minigun2);
		listMenuMinigun.Add(menu_minigun3);
		listMenuMinigun.Add(menu_minigun4);
		listMenuMinigun.Add(menu_minigun5);
		listMenuMinigun.Add(menu_minigun6);
		listMenuMinigun.Add(menu_minigun7);
		listMenuMinigun.Add(menu_minigun8);
		listMenuMinigun.Add(menu_minigun9);
		listMenuMinigun.Add(menu_minigun10);
	}
	void AddListMenuMinigunDis(){
		listMenuMinigunDis.Add(menu_minigun1_dis);
		listMenuMinigunDis.Add(menu_minigun2_dis);
		listMenuMinigunDis.Add(menu_minigun3_dis);
		listMenuMinigunDis.Add(menu_minigun4_dis);
		listMenuMinigunDis.Add(menu_minigun5_dis);
		listMenuMinigunDis.Add(menu_minigun6_dis);
		listMenuMinigunDis.Add(menu_minigun7_dis);
		listMenuMinigunDis.Add(menu_minigun8_dis);
		listMenuMinigunDis.Add(menu_minigun9_dis);
		listMenuMinigunDis.Add(menu_minigun10_dis);
	}
	void AddListMenuIcegun(){
		listMenuIcegun.Add(menu_icegun1);
		listMenuIcegun.Add(menu_icegun2);
		listMenuIcegun.Add(menu_icegun3);
		listMenuIcegun.Add(menu_icegun4);
		listMenuIcegun.Add(menu_icegun5);
		listMenuIcegun.Add(menu_icegun6);
		listMenuIcegun.Add(menu_icegun7);
		listMenuIcegun.Add(menu_icegun8);
		listMenuIcegun.Add(menu_icegun9);
		listMenuIcegun.Add(menu_icegun10);
	}
	void AddListMenuIcegunDis(){
		listMenuIcegunDis.Add(menu_icegun1_dis);
		listMenuIcegunDis.Add(menu_icegun2_dis);
		listMenuIcegunDis.Add(menu_icegun3_dis);
		listMenuIcegunDis.Add(menu_icegun4_dis);
		listMenuIcegunDis.Add(menu_icegun5_dis);
		listMenuIcegunDis.Add(menu_icegun6_dis);
		listMenuIcegunDis.Add(menu_icegun7_dis);
		listMenuIcegunDis.Add(menu_icegun8_dis);
		listMenuIcegunDis.Add(menu_icegun9_dis);
		listMenuIcegunDis.Add(menu_icegun10_dis);
	}
	void AddListMenuRocketgun(){
		listMenuRocketgun.Add(menu_rocketgun1);
		listMenuRocketgun.Add(menu_rocketgun2);
		listMenuRocketgun.Add(menu_rocketgun3);
		listMenuRocketgun.Add(menu_rocketgun4);
		listMenuRocketgun.Add(menu_rocketgun5);
		listMenuRocketgun.Add(menu_rocketgun6);
		listMenuRocketgun.Add(menu_rocketgun7);
		listMenuRocketgun.Add(menu_rocketgun8);
		listMenuRocketgun.Add(menu_rocketgun9);
		listMenuRocketgun.Add(menu_rocketgun10);
	}
	void AddListMenuRocketgunDis(){
		listMenuRocketgunDis.Add(menu_rocketgun1_dis);
		listMenuRocketgunDis.Add(menu_rocketgun2_dis);
		listMenuRocketgunDis.Add(menu_rocketgun3_dis);
		listMenuRocketgunDis.Add(menu_rocketgun4_dis);
		listMenuRocketgunDis.Add(menu_rocketgun5_dis);
		listMenuRocketgunDis.Add(menu_rocketgun6_dis);
		listMenuRocketgunDis.Add(menu_rocketgun7_dis);
		listMenuRocketgunDis.Add(menu_rocketgun8_dis);
		listMenuRocketgunDis.Add(menu_rocketgun9_dis);
		listMenuRocketgunDis.Add(menu_rocketgun10_dis);
	}
	void AddListTestlagun(){
		listTestlagun.Add(Testlagun1);
		listTestlagun.Add(Testlagun2);
		listTestlagun.Add(Testlagun3);
		listTestlagun.Add(Testlagun4);
		listTestlagun.Add(Testlagun5);
		listTestlagun.Add(Testlagun6);
		listTestlagun.Add(Testlagun7);
		listTestlagun.Add(Testlagun8);
		listTestlagun.Add(Testlagun9);
		listTestlagun.Add(Testlagun10);
	}
	void AddListMenuTestlagun(){
		listMenuTestlagun.Add(menu_testlagun1);
		listMenuTestlagun.Add(menu_testlagun2);
		listMenuTestlagun.Add(menu_testlagun3);
		listMenuTestlagun.Add(menu_testlagun4);
		listMenuTestlagun.Add(menu_testlagun5);
		listMenuTestlagun.Add(menu_testlagun6);
		listMenuTestlagun.Add(menu_testlagun7);
		listMenuTestlagun.Add(menu_testlagun8);
		listMenuTestlagun.Add(menu_testlagun9);
		listMenuTestlagun.Add(menu_testlagun10);
	}
	void AddListMenuTestlagunDis(){
		listMenuTestlagunDis.Add(menu_testlagun1_dis);
		listMenuTestlagunDis.Add(menu_testlagun2_dis);
		listMenuTestlagunDis.Add(menu_testlagun3_dis);
		listMenuTestlagunDis.Add(menu_testlagun4_dis);
		listMenuTestlagunDis.Add(menu_testlagun5_dis);
		listMenuTestlagunDis.Add(menu_testlagun6_dis);
		listMenuTestlagunDis.Add(menu_testlagun7_dis);
		listMenuTestlagunDis.Add(menu_testlagun8_dis);
		listMenuTestlagunDis.Add(menu_testlagun9_dis);
		listMenuTestlagunDis.Add(menu_testlagun10_dis);
	}
	/// <summary>
	/// Holds eleven entries, not ten, and they sit in the order they are added rather than sorted
	/// by the number in each field name. Any index into this list follows that order.
	/// </summary>
	void AddListMenuPrice(){
		listMenuPrice.Add(menu_price_130);
		listMenuPrice.Add(menu_price_140);
		listMenuPrice.Add(menu_price_150);
		listMenuPrice.Add(menu_price_160);
		listMenuPrice.Add(menu_price_170);
		listMenuPrice.Add(menu_price_200);
		listMenuPrice.Add(menu_price_190);
		listMenuPrice.Add(menu_price_210);
		listMenuPrice.Add(menu_price_220);
		listMenuPrice.Add(menu_price_230);
		listMenuPrice.Add(menu_price_260);
	}
	/// <summary>
	/// Hides every panel except the one at index and does not activate that one; an index of -1 or
	/// one past the end hides all ten.
	/// </summary>
	void CheckIndexActiveManiMenuPanel(int index){
		for(int a = 0; a < listMainMenuPanel.Count; a++){
			if(a == index){
				continue;
			}
			listMainMenuPanel[a].gameObject.SetActive(false);
		}
	}
	/// <summary>
	/// Runs only when click7 equals click. It then hides the laser turret and OK icon in every slot
	/// except index, which relies on listLasergun and listIconOk being parallel and equally long.
	/// Resetting click7 to 0 means a repeat call with the same click value does nothing until
	/// click7 is set again.
	/// </summary>
	void CheckClick7DisiableLasergun(int click, int index){
		if(click7 == click){
			for(int a = 0; a < listLasergun.Count; a++){
				if(a == index){
					continue;
				}
				listLasergun[a].SetActive(false);
				listIconOk[a].SetActive(false);
			}
			click7 = 0;
		}
	}
	/// <summary>
	/// Generic form of the laser version for any turret kind. It returns click33 when click11
	/// equals click22, and otherwise returns click11 unchanged, so the caller must store the result
	/// back into its own counter. Example: click11 = 2, click22 = 2, click33 = 0 returns 0. The
	/// loop bound comes from listMinigun, so list1 and list2 must hold at least that many entries.
	/// </summary>
	int CheckClickDisiableAllOutTroops(int click11, int click22, int index, int click33, List<GameObject> list1, List<GameObject> list2){
		if(click11 == click22){
			for(int a = 0; a < listMinigun.Count; a++){
				if(a == index){
					continue;
				}
				// A preview shows its slot's OK icon; a built turret, whose icon is hidden, stays.
				list1[a].SetActive(list1[a].activeSelf && !list2[a].activeSelf);
				// Every OK icon except the one at index is hidden after its turret's visibility
				// has been decided from it, so this line must stay after the one above.
				list2[a].SetActive(false);
			}
			click11 = click33;
		}
		return click11;
	}
	/// <summary>
	/// Compares gold1 with gold2. With gold1 = 100 and gold2 = 130, all ten laser buy buttons are
	/// hidden and their greyed copies shown. At 130 or more the buttons show and the greyed copies
	/// hide, since equal gold counts as enough.
	/// </summary>
	void CheckGoldLaser(int gold1, int gold2){
		if(gold1 < gold2){
			for(int a = 0 ;  a < listMenuLasergun.Count; a++){
				listMenuLasergun[a].SetActive(false);
				listMenuLasergunDis[a].SetActive(true);
			}
		}else{
			for(int a = 0 ; a < listMenuLasergun.Count; a++){
				listMenuLasergun[a].SetActive(true);
				listMenuLasergunDis[a].SetActive(false);
			}
		}
	}
	/// <summary>
	/// Same swap as CheckGoldLaser for any turret kind: list1 holds the buy buttons and list2 their
	/// greyed copies. The bound is listFiregun.Count, so both lists need at least that many
	/// entries.
	/// </summary>
	void CheckGoldsAllOutTroop(int gold1, int gold2, List<GameObject> list1, List<GameObject> list2){
		if(gold1 < gold2){
			for(int a = 0 ; a < listFiregun.Count; a ++){
				list1[a].SetActive(false);
				list2[a].SetActive(true);
			}
		}else{
			for(int a = 0 ; a < listFiregun.Count; a ++){
				list1[a].SetActive(true);
				list2[a].SetActive(false);
			}
		}
	}
	/// <summary>
	/// When click7 equals click, each laser turret whose main panel is currently active in the
	/// hierarchy is hidden. All OK icons are hidden and click7 goes back to 0. Slots whose panel is
	/// closed keep their laser turret.
	/// </summary>
	void CheckClick7WhenClickVirtual(int click){
		if(click7 == click){
			if(menu_mainpanel1.activeInHierarchy == true){
				lasergun1.SetActive(false);
			}
			if(menu_mainpanel2.activeInHierarchy == true){
				lasergun2.SetActive(false);
			}
			if(menu_mainpanel3.activeInHierarchy == true){
				lasergun3.SetActive(false);
			}
			if(menu_mainpanel4.activeInHierarchy == true){
				lasergun4.SetActive(false);
			}
			if(menu_mainpanel5.activeInHierarchy == true){
				lasergun5.SetActive(false);
			}
			if(menu_mainpanel6.activeInHierarchy == true){
				lasergun6.SetActive(false);
			}
			if(menu_mainpanel7.activeInHierarchy == true){
				lasergun7.SetActive(false);
			}
			if(menu_mainpanel8.activeInHierarchy == true){
				lasergun8.SetActive(false);
			}
			if(menu_mainpanel9.activeInHierarchy == true){
				lasergun9.SetActive(false);
			}
			if(menu_mainpanel10.activeInHierarchy == true){
				lasergun10.SetActive(false);
			}
			// Clears the OK icons of all slots, not only those whose turret was hidden above.
			DisiableIconOk();
			click7 = 0;
		}
	}
	/// <summary>
	/// Generic version of CheckClick7WhenClickVirtual. obj1 to obj10 are the panels to test, and
	/// obj11, obj22 up to obj1010 are the objects hidden when the panel in the same position is
	/// active. Like CheckClickDisiableAllOutTroops, it returns click33 on a match and click11
	/// otherwise, so the caller must assign the result.
	/// </summary>
	int CheckAllClickWhenClickVirtual(int click11, int click22, int click33,GameObject obj1, GameObject obj2, GameObject obj3, GameObject obj4, GameObject obj5, GameObject obj6, GameObject obj7, GameObject obj8, GameObject obj9,
		GameObject obj10, GameObject obj11, GameObject obj22, GameObject obj33, GameObject obj44, GameObject obj55, GameObject obj66, GameObject obj77, GameObject obj88, GameObject obj99, GameObject obj1010){
		if(click11 == click22){
			if(obj1.activeInHierarchy == true){
				obj11.SetActive(false);
			}
			if(obj2.activeInHierarchy == true){
				obj22.SetActive(false);
			}
			if(obj3.activeInHierarchy == true){
				obj33.SetActive(false);
			}
			if(obj4.activeInHierarchy == true){
				obj44.SetActive(false);
			}
			if(obj5.activeInHierarchy == true){
				obj55.SetActive(false);
			}
			if(obj6.activeInHierarchy == true){
				obj66.SetActive(false);
			}
			if(obj7.activeInHierarchy == true){
				obj77.SetActive(false);
			}
			if(obj8.activeInHierarchy == true){
				obj88.SetActive(false);
			}
			if(obj9.activeInHierarchy == true){
				obj99.SetActive(false);
			}
			if(obj10.activeInHierarchy == true){
				obj1010.SetActive(false);
			}
			DisiableIconOk();
			click11 = click33;
		}
		return click11;
	}
	/// <summary>
	/// Shows Circle and sets its sprite to white with alpha colors. It then starts a DOTween scale
	/// toward (xScale, yScale, 0) lasting delays seconds. The position is set at once while the
	/// scale is still animating.
	/// </summary>
	void SetCircle2(float colors, float xScale, float yScale, float delays, float xPos, float yPos, float zPos,GameObject Circle){
		Circle.SetActive (true);
		// GetComponent returns null when the object has no SpriteRenderer, so Circle must carry
		// one or this line throws.
		Circle.GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, colors);
		Circle.transform.DOScale (new Vector3 (xScale, yScale, 0),delays);
		Circle.transform.position = new Vector3 (xPos, yPos, zPos);
	}
	/// <summary>
	/// Snaps other to the old scale before tweening to the new one, so the grow animation restarts
	/// from the same size on every open even if a previous tween left it larger.
	/// </summary>
	void SetMenuMainPanels(float xScaleOld, float yScaleOld, float zScaleOld, float delays, float xScaleNew, float yScaleNew, float zScaleNew, float xPos, float yPos, float zPos, GameObject other){
		other.SetActive (true);
		other.gameObject.transform.localScale = new Vector3 (xScaleOld, yScaleOld, zScaleOld);
		other.transform.DOScale (new Vector3 (xScaleNew, yScaleNew, zScaleNew), delays);
		other.transform.position = new Vector3 (xPos, yPos, zPos);
	}
	/// <summary>
	/// Overwrites all six turret-kind flags at once, so a caller selecting one kind must pass false
	/// for the other five.
	/// </summary>
	void SetBoolActiveOutTroops(bool isMinigun, bool isFiregun, bool isIcegun, bool isRocketgun, bool isLasergun, bool isTestlagun){
		isActiveMinigun = isMinigun;
		isActiveFireGun = isFiregun;
		isActiveShootIce = isIcegun;
		isActiveRocketGun = isRocketgun;
		isActiveLaserGun = isLasergun;
		isActiveTestlagun = isTestlagun;
	}
	void DisiableIconOk(){
		for(int a = 0; a < listIconOk.Count; a ++){
			listIconOk[a].SetActive(false);
		}
	}
	/// <summary>
	/// Hides exactly five objects; callers group the 18 turret-level objects plus menus into
	/// several of these calls.
	/// </summary>
	void DisiableOutTroops(GameObject obj1, GameObject obj2, GameObject obj3, GameObject obj4, GameObject obj5){
		obj1.SetActive (false);
		obj2.SetActive (false);
		obj3.SetActive (false);
		obj4.SetActive (false);
		obj5.SetActive (false);
	}
	/// <summary>
	/// Hides six objects but activates the seventh, which ClickSells uses to show the empty slot
	/// again after a sale.
	/// </summary>
	void DisiableOutTroops2(GameObject obj1, GameObject obj2, GameObject obj3, GameObject obj4, GameObject obj5, GameObject obj6, GameObject obj7){
		obj1.SetActive (false);
		obj2.SetActive (false);
		obj3.SetActive (false);
		obj4.SetActive (false);
		obj5.SetActive (false);
		obj6.SetActive (false);
		obj7.SetActive (true);
	}
	/// <summary>
	/// Runs only when the ray hit something and the hit object's tag equals tags. For each of the
	/// six turret kinds, the first active level is chosen in order level 1, 2, 3, and the value for
	/// that level goes to SetGolds2. A kind with no active level passes nothing.
	/// </summary>
	void ClickSells(RaycastHit2D hits, string tags, GameObject mg1, GameObject mg1lv2, GameObject mg1lv3, GameObject fg1, GameObject fg1lv2, GameObject fg1lv3, GameObject ig1, GameObject ig1lv2, GameObject ig1lv3, GameObject rg1, GameObject rg1lv2, GameObject rg1lv3, 
		GameObject lg1, GameObject lg1lv2, GameObject lg1lv3, GameObject tg1, GameObject tg1lv2, GameObject tg1lv3, GameObject activeSlot, GameObject mu, GameObject vt, GameObject circle, int golds, Text textGold, int valueMini, int valueFire, int valueIce, int valueRocket, int valueLaser, int valueTestla, bool isMinis, bool isFires, bool isIces, bool isRockets, bool isLasers, bool isTestlas){
		if(hits.collider != null && hit.transform.tag == tags){
			if(mg1.activeInHierarchy == true){
				SetGolds2 (golds, textGold, valueMini, isMinis);
			}else if(mg1lv2.activeInHierarchy == true){
				// Higher levels add a fixed bonus to the base value: +50 and +100 here. Laser and
				// testla turrets use +40 and +90. Example: a level 2 laser with valueLaser = 120
				// passes 160.
				SetGolds2 (golds, textGold, valueMini + 50, isMinis);
			}else if(mg1lv3.activeInHierarchy == true){
				SetGolds2 (golds, textGold, valueMini + 100, isMinis);
			}

			if(fg1.activeInHierarchy == true){
				SetGolds2 (golds, textGold, valueFire, isFires);
			}else if(fg1lv2.activeInHierarchy == true){
				SetGolds2 (golds, textGold, valueFire + 50, isFires);
			}else if(fg1lv3.activeInHierarchy == true){
				SetGolds2 (golds, textGold, valueFire + 100, isFires);
			}

			if(ig1.activeInHierarchy == true){
				SetGolds2 (golds, textGold, valueIce, isIces);
			}else if(ig1lv2.activeInHierarchy == true){
				SetGolds2 (golds, textGold, valueIce + 50, isIces);
			}else if(ig1lv3.activeInHierarchy == true){
				SetGolds2 (golds, textGold, valueIce + 100, isIces);
			}

			if(rg1.activeInHierarchy == true){
				SetGolds2 (golds, textGold, valueRocket, isRockets);
			}else if(rg1lv2.activeInHierarchy == true){
				SetGolds2 (golds, textGold, valueRocket + 50, isRockets);
			}else if(rg1lv3.activeInHierarchy == true){
				SetGolds2 (golds, textGold, valueRocket + 100, isRockets);
			}

			if(lg1.activeInHierarchy == true){
				SetGolds2 (golds, textGold, valueLaser, isLasers);
			}else if(lg1lv2.activeInHierarchy == true){
				SetGolds2 (golds, textGold, valueLaser + 40, isLasers);
			}else if(lg1lv3.activeInHierarchy == true){
				SetGolds2 (golds, textGold, valueLaser + 90, isLasers);
			}

			if(tg1.activeInHierarchy == true){
				SetGolds2 (golds, textGold, valueTestla, isTestlas);
			}else if(tg1lv2.activeInHierarchy == true){
				SetGolds2 (golds, textGold, valueTestla + 40, isTestlas);
			}else if(tg1lv3.activeInHierarchy == true){
				SetGolds2 (golds, textGold, valueTestla + 90, isTestlas);
			}

			// After the value is passed, all 18 turret objects on the slot are hidden along with
			// mu, vt and circle, and activeSlot is shown. lg1lv2 and tg1lv3 are hidden in the same
			// call as the menus so that each level of every kind is covered exactly once.
			DisiableOutTroops2 (mg1, fg1, ig1, rg1, lg1, tg1, activeSlot);
			DisiableOutTroops (mu, vt, lg1lv2, circle, tg1lv3);
			DisiableOutTroops (mg1lv2, fg1lv2, ig1lv2, rg1lv2, tg1lv2);
			DisiableOutTroops (mg1lv3, fg1lv3, ig1lv3, rg1lv3, lg1lv3);
			// Runs last, after every turret on the slot is hidden.
			SetDisiableMenuPrice ();
		}
	}
	/// <summary>
	/// GameObject.Find returns only active objects with that exact name, so a marker that is
	/// missing or inactive leaves its field null. InitializationValues reads these fields, so this
	/// must run first.
	/// </summary>
	void SetGoldMap(){
		SetGoldMap1 = GameObject.Find ("SetGoldMap1");
		SetGoldMap2 = GameObject.Find ("SetGoldMap2");
		SetGoldMap3 = GameObject.Find ("SetGoldMap3");
		SetGoldMap4 = GameObject.Find ("SetGoldMap4");
		SetGoldMap5 = GameObject.Find ("SetGoldMap5");
		SetGoldMap6 = GameObject.Find ("SetGoldMap6");
		SetGoldMap7 = GameObject.Find ("SetGoldMap7");
	}
	/// <summary>
	/// Resets the click counters first. If a stored "gold" key exists, it is deleted and gold is
	/// chosen from whichever map markers were found. Otherwise gold starts at 600. Either way the
	/// chosen value is shown and written back to PlayerPrefs.
	/// </summary>
	void InitializationValues(){
		SetClickZero ();
		if (PlayerPrefs.HasKey ("gold") == true) {
			PlayerPrefs.DeleteKey ("gold");
			// The checks run from map 1 to map 7 and each later match overwrites gold, so the
			// highest-numbered marker present wins. Example: only SetGoldMap3 present gives 400.
			// With no marker found, gold keeps whatever value it had before this call.
			if (SetGoldMap1 != null) {
				gold = 360;
			}
			if (SetGoldMap2 != null) {
				gold = 420;
			}
			if (SetGoldMap3 != null) {
				gold = 400;
			}
			if (SetGoldMap4 != null) {
				gold = 500;
			}
			if (SetGoldMap5 != null) {
				gold = 600;
			}
			if (SetGoldMap6 != null) {
				gold = 750;
			}
			if (SetGoldMap7 != null) {
				gold = 900;
			}

			if (txtGold != null) {
				txtGold.text = gold + string.Empty;
			}
				PlayerPrefs.SetInt ("gold", gold);

		} else {
			gold = 600;
			if (txtGold != null) {
				txtGold.text = gold + string.Empty;
			}
			PlayerPrefs.SetInt ("gold", gold);
		}
		// Caches every AudioSource on this object, in component order, so sounds can be chosen by
		// index later.
		audio_click = this.gameObject.GetComponents<AudioSource> ();
		delay = 0.35f;
		color = 0.75f;
	}
	/// <summary>
	/// Unlike SetClick0, this also clears click_upgrade, returning every click counter to 0.
	/// </summary>
	void SetClickZero(){
		click1 = 0;
		click2 = 0;
		click3 = 0;
		click6 = 0;
		click7 = 0;
		click8 = 0;
		click_upgrade = 0;
	}
	/// <summary>
	/// Input and gold checks run every frame. Slot handling happens only on the frame the left
	/// button goes down, while CheckGold runs whether or not there was a click.
	/// </summary>
	void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			// Camera.main must exist, or this line throws when the player clicks.
			worldPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// A zero direction makes the raycast a point test at worldPoint, returning the
			// collider under the click, if any. The result is stored in the field hit, which
			// ClickSells also reads.
			hit = Physics2D.Raycast(worldPoint, Vector2.zero);
			// Each of the ten slot handlers gets the same point and hit, in slot order, and
			// CheckHitOurTroops then gets that same hit once all ten have run.
			ActiveSlot1 (worldPoint, hit);
			ActiveSlot2 (worldPoint, hit);
			ActiveSlot3 (worldPoint, hit);
			ActiveSlot4 (worldPoint, hit);
			ActiveSlot5 (worldPoint, hit);
			ActiveSlot6 (worldPoint, hit);
			ActiveSlot7 (worldPoint, hit);
			ActiveSlot8 (worldPoint, hit);
			ActiveSlot9 (worldPoint, hit);
			ActiveSlot10 (worldPoint, hit);
			CheckHitOurTroops (worldPoint, hit);

		}
		CheckGold ();

	
	}
}
