/*
 * Places two ambulance hurdles with cones on the track and renames the waypoint groups they block
 * so other code can find them by name. Groups 3 and 6 get "hc_3" on their first three waypoints
 * and "hg_3" on the rest. The other groups get "hc_1" on their first four and "hg_1" on the rest.
 * When the player comes within 10 units of readjust_using_this_obj, re_adjust clears both hurdles,
 * restores their groups to "Waypoint" and picks two new ones. It then asks the checkpoint and fuel
 * components to regenerate. A 10-second cooldown flag keeps this from firing every frame while the
 * player stays in range.
 */
using UnityEngine;

public class hurdle_Enable_disable : MonoBehaviour {
public GameObject[] h_1, h_2, h_3, h_4, h_5, h_6, ambulance_hurdle, cones;
/// <summary>
/// The 1-based indices of the two active hurdle groups. They index ambulance_hurdle and cones at
/// value - 1, so both arrays need at least six entries.
/// </summary>
int ist, second;
public GameObject readjust_using_this_obj, player;
bool again_flag;
public GameObject readjust_checkpoint_gen_time, re_adjust_fueling;
public bool activate_hurdel;
	void Start () {
	again_flag = true;
	if(activate_hurdel)
	{
	// 12 to 36 divided by 6 with integer division gives 2 to 6. Group 1 is never chosen here, and
	// 6 comes only from 36, so 1 draw in 25.
	ist = Random.Range(12,37);
	ist = ist / 6;
	ambulance_hurdle[ist-1].SetActive(true);
	cones[ist-1].SetActive(true);
	if(ist == 3 || ist == 6)
	{
	if(ist == 3){
	for(int i=0 ; i < h_3.Length; i++)
	{
	if( i < 3){
	 h_3[i].gameObject.name= "hc_3";
	 }
	 else
	 {
	 h_3[i].gameObject.name= "hg_3";
	 }
	}
	}
	else
	{
	for(int i=0 ; i < h_6.Length; i++)
	{
	if( i < 3){
	 h_6[i].gameObject.name= "hc_3";
	 }
	 else
	 {
	 h_6[i].gameObject.name= "hg_3";
	 }
	}
	}
	}
	else if(ist == 1)
	{
	for(int i=0 ; i < h_1.Length; i++)
	{
	if( i < 4){
	 h_1[i].gameObject.name= "hc_1";
	 }
	 else
	 {
	 h_1[i].gameObject.name= "hg_1";
	 }
	}
	}
	else if(ist == 2)
	{
	for(int i=0 ; i < h_2.Length; i++)
	{
	if( i < 4){
	 h_2[i].gameObject.name= "hc_1";
	 }
	 else
	 {
	 h_2[i].gameObject.name= "hg_1";
	 }
	}
	}
	else if(ist == 4)
	{
	for(int i=0 ; i < h_4.Length; i++)
	{
	if( i < 4){
	 h_4[i].gameObject.name= "hc_1";
	 }
	 else
	 {
	 h_4[i].gameObject.name= "hg_1";
	 }
	}
	}
	else
	{
	for(int i=0 ; i < h_5.Length; i++)
	{
	if( i < 4){
	 h_5[i].gameObject.name= "hc_1";
	 }
	 else
	 {
	 h_5[i].gameObject.name= "hg_1";
	 }
	}
	}
	
	// Drawn on its own, so it can equal ist. The same hurdle and group are then set twice with the
	// same result.
	second = Random.Range(12,37);
	second = second / 6;
	ambulance_hurdle[second-1].SetActive(true);
	cones[second-1].SetActive(true);
	if(second == 3 || second == 6)
	{
	if(second == 3){
	for(int i=0 ; i < h_3.Length; i++)
	{
	if( i < 3){
	 h_3[i].gameObject.name= "hc_3";
	 }
	 else
	 {
	 h_3[i].gameObject.name= "hg_3";
	 }
	}
	}
	else
	{
	for(int i=0 ; i < h_6.Length; i++)
	{
	if( i < 3){
	 h_6[i].gameObject.name= "hc_3";
	 }
	 else
	 {
	 h_6[i].gameObject.name= "hg_3";
	 }
	}
	}
	}
	else if(second == 1)
	{
	for(int i=0 ; i < h_1.Length; i++)
	{
	if( i < 4){
	 h_1[i].gameObject.name= "hc_1";
	 }
	 else
	 {
	 h_1[i].gameObject.name= "hg_1";
	 }
	}
	}
	else if(second == 2)
	{
	for(int i=0 ; i < h_2.Length; i++)
	{
	if( i < 4){
	 h_2[i].gameObject.name= "hc_1";
	 }
	 else
	 {
	 h_2[i].gameObject.name= "hg_1";
	 }
	}
	}
	else if(second == 4)
	{
	for(int i=0 ; i < h_4.Length; i++)
	{
	if( i < 4){
	 h_4[i].gameObject.name= "hc_1";
	 }
	 else
	 {
	 h_4[i].gameObject.name= "hg_1";
	 }
	}
	}
	else
	{
	for(int i=0 ; i < h_5.Length; i++)
	{
	if( i < 4){
	 h_5[i].gameObject.name= "hc_1";
	 }
	 else
	 {
	 h_5[i].gameObject.name= "hg_1";
	 }
	}
	}
	
	}
	}
	
	
	void Update () {
	// The flag blocks re-entry until invert_again_flag runs 10 seconds later, so one pass near the
	// object triggers a single re-adjust.
	if(Vector3.Distance(player.transform.position, readjust_using_this_obj.transform.position) < 10f && again_flag)
	{
	again_flag = false;
	Invoke("invert_again_flag", 10f);
	re_adjust();
	}
	}
	void re_adjust()
	{
	// Both old groups are restored to "Waypoint" before any new group is named. A group picked
	// again therefore ends with the hurdle names instead of being reset afterwards.
	if(activate_hurdel)
	{
	ambulance_hurdle[ist-1].SetActive(false);
	cones[ist-1].SetActive(false);
	if(ist == 3 || ist == 6)
	{
	if(ist == 3){
	for(int i=0 ; i < h_3.Length; i++)
	{
	 h_3[i].gameObject.name= "Waypoint";
	}
	}
	else
	{
	for(int i=0 ; i < h_6.Length; i++)
	{
	 h_6[i].gameObject.name= "Waypoint";
	}
	}
	}
	else if(ist == 1)
	{
	for(int i=0 ; i < h_1.Length; i++)
	{
	 h_1[i].gameObject.name= "Waypoint";
	}
	}
	else if(ist == 2)
	{
	for(int i=0 ; i < h_2.Length; i++)
	{
	 h_2[i].gameObject.name= "Waypoint";
	 }
	}
	else if(ist == 4)
	{
	for(int i=0 ; i < h_4.Length; i++)
	{
	 h_4[i].gameObject.name= "Waypoint";
	 }
	}
	else
	{
	for(int i=0 ; i < h_5.Length; i++)
	{
	 h_5[i].gameObject.name= "Waypoint";
	 }
	}
	
	ambulance_hurdle[second-1].SetActive(false);
	cones[second-1].SetActive(false);
	if(second == 3 || second == 6)
	{
	if(second == 3){
	for(int i=0 ; i < h_3.Length; i++)
	{
	 h_3[i].gameObject.name= "Waypoint";
	}
	}
	else
	{
	for(int i=0 ; i < h_6.Length; i++)
	{
	 h_6[i].gameObject.name= "Waypoint";
	}
	}
	}
	else if(second == 1)
	{
	for(int i=0 ; i < h_1.Length; i++)
	{
	 h_1[i].gameObject.name= "Waypoint";
	}
	}
	else if(second == 2)
	{
	for(int i=0 ; i < h_2.Length; i++)
	{
	 h_2[i].gameObject.name= "Waypoint";
	 }
	}
	else if(second == 4)
	{
	for(int i=0 ; i < h_4.Length; i++)
	{
	 h_4[i].gameObject.name= "Waypoint";
	 }
	}
	else
	{
	for(int i=0 ; i < h_5.Length; i++)
	{
	 h_5[i].gameObject.name= "Waypoint";
	 }
	}
	
	// 6 to 36 divided by 6 gives 1 to 6, so group 1 becomes possible after the first re-adjust.
	// Group 6 still comes only from 36.
	ist = Random.Range(6,37);
	ist = ist / 6;
	ambulance_hurdle[ist-1].SetActive(true);
	cones[ist-1].SetActive(true);
	if(ist == 3 || ist == 6)
	{
	if(ist == 3){
	for(int i=0 ; i < h_3.Length; i++)
	{
	if( i < 3){
	 h_3[i].gameObject.name= "hc_3";
	 }
	 else
	 {
	 h_3[i].gameObject.name= "hg_3";
	 }
	}
	}
	else
	{
	for(int i=0 ; i < h_6.Length; i++)
	{
	if( i < 3){
	 h_6[i].gameObject.name= "hc_3";
	 }
	 else
	 {
	 h_6[i].gameObject.name= "hg_3";
	 }
	}
	}
	}
	else if(ist == 1)
	{
	for(int i=0 ; i < h_1.Length; i++)
	{
	if( i < 4){
	 h_1[i].gameObject.name= "hc_1";
	 }
	 else
	 {
	 h_1[i].gameObject.name= "hg_1";
	 }
	}
	}
	else if(ist == 2)
	{
	for(int i=0 ; i < h_2.Length; i++)
	{
	if( i < 4){
	 h_2[i].gameObject.name= "hc_1";
	 }
	 else
	 {
	 h_2[i].gameObject.name= "hg_1";
	 }
	}
	}
	else if(ist == 4)
	{
	for(int i=0 ; i < h_4.Length; i++)
	{
	if( i < 4){
	 h_4[i].gameObject.name= "hc_1";
	 }
	 else
	 {
	 h_4[i].gameObject.name= "hg_1";
	 }
	}
	}
	else
	{
	for(int i=0 ; i < h_5.Length; i++)
	{
	if( i < 4){
	 h_5[i].gameObject.name= "hc_1";
	 }
	 else
	 {
	 h_5[i].gameObject.name= "hg_1";
	 }
	}
	}
	
	second = Random.Range(6,37);
	second = second / 6;
	ambulance_hurdle[second-1].SetActive(true);
	cones[second-1].SetActive(true);
	if(second == 3 || second == 6)
	{
	if(second == 3){
	for(int i=0 ; i < h_3.Length; i++)
	{
	if( i < 3){
	 h_3[i].gameObject.name= "hc_3";
	 }
	 else
	 {
	 h_3[i].gameObject.name= "hg_3";
	 }
	}
	}
	else
	{
	for(int i=0 ; i < h_6.Length; i++)
	{
	if( i < 3){
	 h_6[i].gameObject.name= "hc_3";
	 }
	 else
	 {
	 h_6[i].gameObject.name= "hg_3";
	 }
	}
	}
	}
	else if(second == 1)
	{
	for(int i=0 ; i < h_1.Length; i++)
	{
	if( i < 4){
	 h_1[i].gameObject.name= "hc_1";
	 }
	 else
	 {
	 h_1[i].gameObject.name= "hg_1";
	 }
	}
	}
	else if(second == 2)
	{
	for(int i=0 ; i < h_2.Length; i++)
	{
	if( i < 4){
	 h_2[i].gameObject.name= "hc_1";
	 }
	 else
	 {
	 h_2[i].gameObject.name= "hg_1";
	 }
	}
	}
	else if(second == 4)
	{
	for(int i=0 ; i < h_4.Length; i++)
	{
	if( i < 4){
	 h_4[i].gameObject.name= "hc_1";
	 }
	 else
	 {
	 h_4[i].gameObject.name= "hg_1";
	 }
	}
	}
	else
	{
	for(int i=0 ; i < h_5.Length; i++)
	{
	if( i < 4){
	 h_5[i].gameObject.name= "hc_1";
	 }
	 else
	 {
	 h_5[i].gameObject.name= "hg_1";
	 }
	}
	}
	
	}
	// Runs even when activate_hurdel is false, so checkpoints and fuel are regenerated on every
	// trigger.
	readjust_checkpoint_gen_time.GetComponent<create_check_point>().readjust_gen_timer();
	re_adjust_fueling.GetComponent<fuel_generation>().generate();
	}
	void invert_again_flag()
	{
	again_flag = true;
	}
}
