using UnityEngine;
using GooglePlayGames;

public class Maingui : MonoBehaviour {
	public Background_change b_change;
	public bool mWaitingForAuth=false;
	private string leaderboard_id="LEADERBOARD_ID";
	public bool put_leaderboard=false;
	public bool show_leaderboard=false;
	public long put_value;
	public int put_achivement1;
	public int put_achivement2;
	public int put_achivement3;
	public int put_achivement4;
	public int put_achivement5;
	public int put_achivement6;
	public int put_achivement7;
	public int put_achivement8;
	public int put_achivement9;
	public int put_achivement10;
	public int score_a2;
	public int score_a3;
	public int score_a4;
	public int score_a7;
	public int score_a8;
	public bool achivement_check=false;
	public bool show_achivement=false;
	
	void Start () {
		#if UNITY_ANDROID
		PlayGamesPlatform.Activate ();
		#endif
		b_change=GameObject.Find ("Background").GetComponent<Background_change> ();
		put_achivement1=PlayerPrefs.GetInt("P_A_1");
		put_achivement2=PlayerPrefs.GetInt("P_A_2");
		put_achivement3=PlayerPrefs.GetInt("P_A_3");
		put_achivement4=PlayerPrefs.GetInt("P_A_4");
		put_achivement5=PlayerPrefs.GetInt("P_A_5");
		put_achivement6=PlayerPrefs.GetInt("P_A_6");
		put_achivement7=PlayerPrefs.GetInt("P_A_7");
		put_achivement8=PlayerPrefs.GetInt("P_A_8");
		put_achivement9=PlayerPrefs.GetInt("P_A_9");
		put_achivement10=PlayerPrefs.GetInt("P_A_10");
		score_a2=PlayerPrefs.GetInt("S_A_2");
		score_a3=PlayerPrefs.GetInt("S_A_3");
		score_a4=PlayerPrefs.GetInt("S_A_4");
		score_a7=PlayerPrefs.GetInt("S_A_7");
		score_a8=PlayerPrefs.GetInt("S_A_8");
	}

	void Update(){
		PlayerPrefs.SetInt("P_A_1",put_achivement1);
		PlayerPrefs.SetInt("P_A_2",put_achivement2);
		PlayerPrefs.SetInt("P_A_3",put_achivement3);
		PlayerPrefs.SetInt("P_A_4",put_achivement4);
		PlayerPrefs.SetInt("P_A_5",put_achivement5);
		PlayerPrefs.SetInt("P_A_6",put_achivement6);
		PlayerPrefs.SetInt("P_A_7",put_achivement7);
		PlayerPrefs.SetInt("P_A_8",put_achivement8);
		PlayerPrefs.SetInt("P_A_9",put_achivement9);
		PlayerPrefs.SetInt("P_A_10",put_achivement10);

		if(put_achivement1==0 && b_change.award1==2){
			put_achivement1=1;
		}

		if(put_achivement5==0 && b_change.award5==2){
			put_achivement5=1;
		}
		if(put_achivement6==0 && b_change.award6==2){
			put_achivement6=1;
		}
		if(put_achivement9==0 && b_change.award9==2){
			put_achivement9=1;
		}
		if(put_achivement10==0 && b_change.award10==2){
			put_achivement10=1;
		}
	}

	public void SignOut()
	{
		#if UNITY_ANDROID
		if (Social.localUser.authenticated)
		{
			((GooglePlayGames.PlayGamesPlatform)Social.Active).SignOut();
		} 
		#endif
	}

	void OnGUI(){
		if (mWaitingForAuth) {
			return;   
		}
		if(b_change.leaderboard || b_change.achivement){
			if(!Social.localUser.authenticated){
				mWaitingForAuth = true;
				Social.localUser.Authenticate((bool success) => {
					
					mWaitingForAuth = false;
					if (success) {
						if(b_change.leaderboard){
							b_change.leaderboard=false;
							put_leaderboard=true;
						}
						else if(b_change.achivement){
							b_change.achivement=false;
							achivement_check=true;
							if(put_achivement2!=3){
								put_achivement2=1;
							}
							if(put_achivement3!=3){
								put_achivement3=1;
							}
							if(put_achivement4!=3){
								put_achivement4=1;
							}
							if(put_achivement7!=3){
								put_achivement7=1;
							}
							if(put_achivement8!=3){
								put_achivement8=1;
							}
						}
						
					}
					else{
						b_change.leaderboard=false;
						b_change.achivement=false;
					}
				});
				
			}
			else if(Social.localUser.authenticated){
				if(b_change.leaderboard){
					b_change.leaderboard=false;
					put_leaderboard=true;
				}
				else if(b_change.achivement){
					b_change.achivement=false;
					achivement_check=true;
					if(put_achivement2!=3){
						put_achivement2=1;
					}
					if(put_achivement3!=3){
						put_achivement3=1;
					}
					if(put_achivement4!=3){
						put_achivement4=1;
					}
					if(put_achivement7!=3){
						put_achivement7=1;
					}
					if(put_achivement8!=3){
						put_achivement8=1;
					}
				}
			}
		}
		
		if (Social.localUser.authenticated && put_leaderboard) {
			put_value=(long)b_change.compare_score;
			mWaitingForAuth = true;
			Social.ReportScore(put_value,leaderboard_id,(bool success) => {
				if (success) {
					
					mWaitingForAuth = false;
					put_leaderboard=false;
					show_leaderboard=true;
				} else {
					mWaitingForAuth = false;
					put_leaderboard=false;
				}
			});
		}
		
		if(show_leaderboard){
			
			#if UNITY_ANDROID
			((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderboard_id);
			#endif
			show_leaderboard=false;
		}
		
		
		if(achivement_check && Social.localUser.authenticated){
			//**************
			if(put_achivement1==1){
				mWaitingForAuth = true;
				Social.ReportProgress("ACHIEVEMENT_ID_1", 100, (bool success) => {
					if (success) {
						mWaitingForAuth = false;
						put_achivement1=2;
					}
					else{
						mWaitingForAuth = false;
						achivement_check=false;
					}
				});
			}
			
			//***************
			if(put_achivement5==1){
				mWaitingForAuth = true;
				Social.ReportProgress("ACHIEVEMENT_ID_5", 100, (bool success) => {
					
					if (success) {
						
						mWaitingForAuth = false;
						put_achivement5=2;
					}
					else{
						mWaitingForAuth = false;
						achivement_check=false;
					}
				});
			}
			//*****************
			if(put_achivement6==1){
				mWaitingForAuth = true;
				Social.ReportProgress("ACHIEVEMENT_ID_6", 100, (bool success) => {
					
					if (success) {
						
						mWaitingForAuth = false;
						put_achivement6=2;
					}
					else{
						mWaitingForAuth = false;
						achivement_check=false;
					}
				});
			}
			//***************
			if(put_achivement9==1){
				mWaitingForAuth = true;
				Social.ReportProgress("ACHIEVEMENT_ID_9", 100, (bool success) => {
					
					if (success) {
						
						mWaitingForAuth = false;
						put_achivement9=2;
					}
					else{
						mWaitingForAuth = false;
						achivement_check=false;
					}
				});
			}
			//****************
			if(put_achivement10==1){
				mWaitingForAuth = true;
				Social.ReportProgress("ACHIEVEMENT_ID_10", 100, (bool success) => {
					
					if (success) {
						
						mWaitingForAuth = false;
						put_achivement10=2;
					}
					else{
						mWaitingForAuth = false;
						achivement_check=false;
					}
				});
			}
			//**************
			if(put_achivement2==1){
				int Score_achivement=b_change.award2_count-score_a2;
				if(Score_achivement!=0){
					
					#if UNITY_ANDROID
					mWaitingForAuth = true;
					((GooglePlayGames.PlayGamesPlatform)Social.Active).IncrementAchievement("ACHIEVEMENT_ID_2",Score_achivement,(bool success) => {
						
						if (success) {
							
							mWaitingForAuth = false;
							put_achivement2=2;
							score_a2=b_change.award2_count;
							PlayerPrefs.SetInt("S_A_2",score_a2);
							if(score_a2>=10){
								put_achivement2=3;
							}
						}
						else{
							mWaitingForAuth = false;
							achivement_check=false;
						}
					});
					#endif
				}
				else{
					put_achivement2=2;
				}
			}
			
			//************
			if(put_achivement3==1){
				int Score_achivement=b_change.award3_count-score_a3;
				if(Score_achivement!=0){
					
					#if UNITY_ANDROID
					mWaitingForAuth = true;
					((GooglePlayGames.PlayGamesPlatform)Social.Active).IncrementAchievement("ACHIEVEMENT_ID_3",Score_achivement,(bool success) => {
						
						if (success) {
							
							mWaitingForAuth = false;
							put_achivement3=2;
							score_a3=b_change.award3_count;
							PlayerPrefs.SetInt("S_A_3",score_a3);
							if(score_a3>=20){
								put_achivement3=3;
							}
						}
						else{
							mWaitingForAuth = false;
							achivement_check=false;
						}
					});
					#endif
				}
				else{
					put_achivement3=2;
				}
			}
			//***************
			if(put_achivement4==1){
				int Score_achivement=b_change.award4_count-score_a4;
				if(Score_achivement!=0){
					
					#if UNITY_ANDROID
					mWaitingForAuth = true;
					((GooglePlayGames.PlayGamesPlatform)Social.Active).IncrementAchievement("ACHIEVEMENT_ID_4",Score_achivement,(bool success) => {
						
						if (success) {
							
							mWaitingForAuth = false;
							put_achivement4=2;
							score_a4=b_change.award4_count;
							PlayerPrefs.SetInt("S_A_4",score_a4);
							if(score_a4>=50){
								put_achivement4=3;
							}
						}
						else{
							mWaitingForAuth = false;
							achivement_check=false;
						}
					});
					#endif
				}
				else{
					put_achivement4=2;
				}
			}
			//***************
			if(put_achivement7==1){
				int Score_achivement=b_change.award7_count-score_a7;
				if(Score_achivement!=0){
					
					#if UNITY_ANDROID
					mWaitingForAuth = true;
					((GooglePlayGames.PlayGamesPlatform)Social.Active).IncrementAchievement("ACHIEVEMENT_ID_7",Score_achivement,(bool success) => {
						
						if (success) {
							
							mWaitingForAuth = false;
							put_achivement7=2;
							score_a7=b_change.award7_count;
							PlayerPrefs.SetInt("S_A_7",score_a7);
							if(score_a7>=10){
								put_achivement7=3;
							}
						}
						else{
							mWaitingForAuth = false;
							achivement_check=false;
						}
					});
					#endif
				}
				else{
					put_achivement7=2;
				}
			}
			
			//************
			if(put_achivement8==1){
				int Score_achivement=b_change.award8_count-score_a8;
				if(Score_achivement!=0){
					#if UNITY_ANDROID
					mWaitingForAuth = true;
					((GooglePlayGames.PlayGamesPlatform)Social.Active).IncrementAchievement("ACHIEVEMENT_ID_8",Score_achivement,(bool success) => {
						
						if (success) {
							
							mWaitingForAuth = false;
							put_achivement8=2;
							score_a8=b_change.award8_count;
							PlayerPrefs.SetInt("S_A_8",score_a8);
							if(score_a8>=10){
								put_achivement8=3;
							}
						}
						else{
							mWaitingForAuth = false;
							achivement_check=false;
						}
					});
					#endif
				}
				else{
					put_achivement8=2;
				}
			}
			
			
			if(achivement_check){
				show_achivement=true;
			}
			achivement_check=false;
		}
		
		if(show_achivement){
			#if UNITY_ANDROID
			Social.ShowAchievementsUI();
			#endif
			show_achivement=false;
		}
	}
}
