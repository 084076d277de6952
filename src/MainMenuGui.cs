/*
 * Drives the online lobby screen. Start activates the Play Games platform and makes this GUI
 * active. DoGUI then draws, on each pass, either a pending invitation prompt, the sign-in button,
 * or the signed-in actions, with the message line and Back below the last two. The invitation
 * delegate is registered only once a user is authenticated, either already in Start or later in
 * the sign-in callback. Starting, joining or accepting a game hands the request to RaceManager and
 * then activates the RaceGui on the same object.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi.Multiplayer;

// The online lobby: sign in, start or join a room, the leaderboard, and back to the home screen.
public class MainMenuGui : BaseGui
{
	WidgetConfig TitleCfg = new WidgetConfig(0f, -0.35f, 0.8f, 0.15f, 60, "29 Card Game\nOnline");
	WidgetConfig SignInCfg = new WidgetConfig(0f, -0.05f, 0.3f, 0.12f, 40, "Sign In");
	WidgetConfig QuickGameCfg = new WidgetConfig(-0.17f, -0.1f, 0.3f, 0.12f, 40, "Quick Game");
	WidgetConfig InviteCfg = new WidgetConfig(0.17f, -0.1f, 0.3f, 0.12f, 40, "Invite");
	WidgetConfig InboxCfg = new WidgetConfig(-0.17f, 0.07f, 0.3f, 0.12f, 40, "Inbox");
	WidgetConfig LeaderboardCfg = new WidgetConfig(0.17f, 0.07f, 0.3f, 0.12f, 40, "Leaderboard");
	WidgetConfig SignOutCfg = new WidgetConfig(0f, 0.24f, 0.3f, 0.1f, 40, "Sign Out");
	WidgetConfig MessageCfg = new WidgetConfig(0f, 0.2f, 0.8f, 0.1f, 30, string.Empty);
	WidgetConfig AcceptCfg = new WidgetConfig(-0.12f, 0.07f, 0.2f, 0.12f, 40, "Accept");
	WidgetConfig DeclineCfg = new WidgetConfig(0.12f, 0.07f, 0.2f, 0.12f, 40, "Decline");
	WidgetConfig BackCfg = new WidgetConfig(WidgetConfig.WidgetAnchor.Bottom, 0f, -0.12f, 0.2f, 0.1f, TextAnchor.MiddleCenter, 40, "Back");

	/// <summary>
	/// Kept between GUI passes while the player decides. While it is non-null, DoGUI shows only the
	/// title and the Accept/Decline prompt.
	/// </summary>
	Invitation mIncomingInvitation = null;
	string mMessage = string.Empty;

	void Start()
	{
		PlayGamesPlatform.Activate();
		MakeActive();
		if (Social.localUser.authenticated)
		{
			ListenForInvitations();
		}
	}

	void ListenForInvitations()
	{
		PlayGamesPlatform.Instance.RegisterInvitationDelegate(OnInvitationReceived);
	}

	/// <summary>
	/// Invitations flagged for auto-accept skip the prompt. Any other invitation replaces one that
	/// is already pending.
	/// </summary>
	void OnInvitationReceived(Invitation invitation, bool shouldAutoAccept)
	{
		if (shouldAutoAccept)
		{
			Accept(invitation);
		}
		else
		{
			mIncomingInvitation = invitation;
		}
	}

	void Accept(Invitation invitation)
	{
		// Cleared before accepting so the prompt is not drawn again on the next pass.
		mIncomingInvitation = null;
		RaceManager.AcceptInvitation(invitation.InvitationId);
		GetComponent<RaceGui>().MakeActive();
	}

	protected override void DoGUI()
	{
		GUI.skin = GuiSkin;
		GuiLabel(TitleCfg, TitleCfg.Text);

		if (mIncomingInvitation != null)
		{
			GuiLabel(CenterLabelCfg, mIncomingInvitation.Inviter.DisplayName + " invited you to play");
			if (GuiButton(AcceptCfg))
			{
				Accept(mIncomingInvitation);
			}
			else if (GuiButton(DeclineCfg))
			{
				mIncomingInvitation = null;
			}
			// Returning here hides sign-in, the game buttons, the message and Back for as long as
			// an invitation waits.
			return;
		}

		if (!Social.localUser.authenticated)
		{
			if (GuiButton(SignInCfg))
			{
				BeginStandBy("Signing in...");
				// The result arrives in a callback. The stand-by begun above is ended there on
				// both outcomes, and only success registers for invitations.
				Social.localUser.Authenticate((bool success) => {
					EndStandBy();
					if (success)
					{
						mMessage = string.Empty;
						ListenForInvitations();
					}
					else
					{
						mMessage = "Sign-in failed.";
					}
				});
			}
		}
		else
		{
			// In this else-if chain, once a button reports a click, the buttons after it are not
			// checked on that pass.
			if (GuiButton(QuickGameCfg))
			{
				RaceManager.CreateQuickGame();
				GetComponent<RaceGui>().MakeActive();
			}
			else if (GuiButton(InviteCfg))
			{
				RaceManager.CreateWithInvitationScreen();
				GetComponent<RaceGui>().MakeActive();
			}
			else if (GuiButton(InboxCfg))
			{
				RaceManager.AcceptFromInbox();
				GetComponent<RaceGui>().MakeActive();
			}
			else if (GuiButton(LeaderboardCfg))
			{
				RaceManager.LeaderBoard();
			}
			else if (GuiButton(SignOutCfg))
			{
				PlayGamesPlatform.Instance.SignOut();
			}
		}
		GuiLabel(MessageCfg, mMessage);

		if (GuiButton(BackCfg))
		{
			// Loads the scene at build index 0.
			Application.LoadLevel(0);
		}
	}
}
