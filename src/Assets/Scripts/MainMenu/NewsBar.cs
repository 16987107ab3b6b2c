/*
 * Scrolls a ticker of news strings leftward across the screen, using a pool of four Text fields
 * that all move each fixed physics step. Startup fills the string list with either today's match
 * results or recent player transfers and staff changes, then places the first string at startPos.
 * FixedUpdate moves every field, and once the most recently placed field has scrolled fully past
 * leftEdge, the next slot in the pool is moved back to startPos with the next string. Strings
 * cycle through the list endlessly, and an empty list gives blank fields. Nothing scrolls until
 * Startup has placed a string, because lastUsedSlot starts at -1.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;
using I2.Loc;

public class NewsBar : MonoBehaviour
{
		public enum NewsType
		{
				transfers,
				results,
		};
		public Text defaultText;
		/// <summary>
		/// A negative speed moves text left; at -200 with a 0.02 second fixed step, each field
		/// moves 4 units per step.
		/// </summary>
		public float scrollSpeed = -200.0f;
		public RectTransform startPos;
		public RectTransform leftEdge;
		public NewsType newsType;

		private float scrollTime;
		private const int numTextFields = 4;
		/// <summary>
		/// Slot 0 is defaultText itself and the other three are clones made in Initialise.
		/// </summary>
		private Text[] textFields = new Text[4];
		/// <summary>
		/// Holds -1 until the first string is placed, which keeps FixedUpdate idle.
		/// </summary>
		private int lastUsedSlot = -1;
		/// <summary>
		/// Index into newsText of the next string to show, wrapping back to 0 at the end of the
		/// list.
		/// </summary>
		private int stringsShown;
		/// <summary>
		/// Stops a repeated Startup from cloning another set of fields.
		/// </summary>
		private bool initialised = false;

		private List<string> newsText = new List<string>();

		private void Initialise ()
		{
				if (initialised) {
						return;
				}
				scrollTime = 0.0f;
				lastUsedSlot = -1;
				stringsShown = 0;

				textFields [0] = defaultText;
				for (int i = 1; i < numTextFields; i++) {
						// Clones copy defaultText's settings and start blank at startPos, so they
						// show nothing until a string is assigned to them.
						textFields [i] = Instantiate (defaultText);
						textFields [i].transform.parent = transform;
						textFields [i].rectTransform.position = startPos.position;
						textFields [i].text = string.Empty;
				}
				initialised = true;
		}

		public void Startup ()
		{
				Initialise ();

				switch (newsType) {
				case NewsType.transfers:
						SetupTodaysTransferMessages ();
						break;
				case NewsType.results:
						SetupTodaysFixtureMessages ();
						break;
				}

				// Only the first Startup places a string, so a later call swaps in a new list
				// without restarting the ticker, and the new strings appear as the current ones
				// finish.
				if (lastUsedSlot == -1) {
						SetupNextString ();
				}
		}

		private void FixedUpdate ()
		{
				if (lastUsedSlot < 0) {
						return;
				}
				//scroll all of the fields
				for (int i = 0; i < numTextFields; i++) {
						Vector3 currentPos = textFields [i].rectTransform.position;
						float newXPos = currentPos.x + Time.fixedDeltaTime * scrollSpeed;
						textFields [i].rectTransform.position = new Vector3 (newXPos, currentPos.y, currentPos.z);
				}

				// Only the newest field is tested, treating its x as where the text starts. For
				// example, x = -500 with a width of 300 ends at -200, which triggers a new string
				// if leftEdge is at -150.
				float locationOfLast = textFields [lastUsedSlot].rectTransform.position.x;
				float lengthOfMessage = GetLengthOfMessage (textFields [lastUsedSlot]);
				if (locationOfLast + lengthOfMessage < leftEdge.position.x) {
						//offscreen. get a new message and reset to off right
						SetupNextString ();
				}
		}

		private void SetupNextString ()
		{
				// Slots rotate 0, 1, 2, 3, 0, so a field is reused four strings after it was last
				// filled.
				lastUsedSlot++;
				if (lastUsedSlot >= numTextFields) {
						lastUsedSlot = 0;
				}
				textFields [lastUsedSlot].text = GetNextString ();
				Vector3 resetPos = textFields [lastUsedSlot].rectTransform.position;
				textFields [lastUsedSlot].rectTransform.position = startPos.position;
		}

		/// <summary>
		/// With three strings, successive calls return indices 0, 1, 2, 0, 1 and so on.
		/// </summary>
		private string GetNextString ()
		{
				if (newsText.Count > 0) {
						string result = newsText [stringsShown];
						stringsShown++;
						if (stringsShown >= newsText.Count) {
								stringsShown = 0;
						}
						return result;
				} else {
						return string.Empty;
				}
		}

		private float GetLengthOfMessage (Text message)
		{
				// preferredWidth is the width the Text needs to show its current content with its
				// font settings.
				return message.preferredWidth;
		}

		public void SetupTodaysFixtureMessages ()
		{
				newsText.Clear ();
				stringsShown = 0;

				List<Fixture> fixturesToday = FixtureManager.GetFixturesForDate (DateManager.GetDate ());
				Fixture ourFixture = GameManager.Instance.GetTodaysFixture ();
				Club ourClub = GameManager.Instance.GetMyClub ();
				string currentHeading = null;
				// When our club plays today, the list is narrowed. A competition ID longer than 3
				// characters keeps only fixtures in that competition. Otherwise it keeps fixtures
				// where both teams share our club's country, sorted by home team tier. With no
				// fixture of our own, every fixture today is used.
				if (ourFixture != null) {
						if (ourFixture.CompetitionID.Length > 3) {
								fixturesToday = fixturesToday.FindAll (x => x.CompetitionID == ourFixture.CompetitionID);
						} else {
								fixturesToday = fixturesToday.FindAll (x => ((x._homeTeam.Country == ourClub.Country) && (x._awayTeam.Country == ourClub.Country))).OrderBy (x => x._homeTeam.Tier).ToList ();
						}
				}
				for (int i = 0; i < fixturesToday.Count; i++) {
						// A heading is added whenever the competition ID differs from the previous
						// fixture's, so an ID that comes back later in the list gets a second
						// heading.
						if (currentHeading == null || !currentHeading.Equals (fixturesToday [i].CompetitionID)) {
								currentHeading = fixturesToday [i].CompetitionID;
								newsText.Add (CompetitionManager.GetCompetitionName (currentHeading));
						}
						if (fixturesToday [i] != null) {
								if (fixturesToday [i]._homeTeam != null && fixturesToday [i]._awayTeam != null) {
										string message;
										// The winner's name and shoot-out score come first: home
										// 5, away 4 passes the home name with 5 then 4. Equal
										// penalty counts fall back to the plain score line.
										if (fixturesToday [i]._homePenalties > 0 || fixturesToday [i]._awayPenalties > 0) {
												if (fixturesToday [i]._homePenalties > fixturesToday [i]._awayPenalties) {
														message = string.Format (ScriptLocalization.NewsBarScorePenalties, fixturesToday [i]._homeTeam.ClubName, fixturesToday [i]._homeScore, fixturesToday [i]._awayScore, fixturesToday [i]._awayTeam.ClubName, fixturesToday [i]._homeTeam.ClubName, fixturesToday [i]._homePenalties, fixturesToday [i]._awayPenalties);
												} else if (fixturesToday [i]._homePenalties < fixturesToday [i]._awayPenalties) {
														message = string.Format (ScriptLocalization.NewsBarScorePenalties, fixturesToday [i]._homeTeam.ClubName, fixturesToday [i]._homeScore, fixturesToday [i]._awayScore, fixturesToday [i]._awayTeam.ClubName, fixturesToday [i]._awayTeam.ClubName, fixturesToday [i]._awayPenalties, fixturesToday [i]._homePenalties);
												} else {	//weirdness if the penalty count is the same
														message = string.Format ("{0} {1} - {2} {3}", fixturesToday [i]._homeTeam.ClubName, fixturesToday [i]._homeScore, fixturesToday [i]._awayScore, fixturesToday [i]._awayTeam.ClubName);
												}
										} else {
												message = string.Format ("{0} {1} - {2} {3}", fixturesToday [i]._homeTeam.ClubName, fixturesToday [i]._homeScore, fixturesToday [i]._awayScore, fixturesToday [i]._awayTeam.ClubName);
										}
										newsText.Add (message);
								}
						}
				}
		}

		public void SetupTodaysTransferMessages ()
		{
				newsText.Clear ();
				stringsShown = 0;

				List<TransferHistory> transfers = TransferMarket.GetGlobalTransferHistory ();
				for (int i = 0; i < transfers.Count; i++) {
						// TimeSpan.Days counts whole days only, so a transfer made 5 days and 23
						// hours ago is still included.
						if ((DateManager.GetDate () - transfers [i].timeStamp).Days <= 5 && transfers [i].player != null) {
								string message;
								// The fee's sign picks the message: positive is a fee transfer and
								// negative is a loan. A zero fee is a youth promotion when
								// LastClubID is -10 and there is no from-club, and a free transfer
								// otherwise.
								if (transfers [i].fee > 0) {
										message = string.Format (ScriptLocalization.NewsBarTransfer, transfers [i].player.PlayerName, transfers [i].to.ClubName, transfers [i].from.ClubName, Utils.GetFormattedCurrency (transfers [i].fee));
								} else if (transfers [i].fee < 0) {	//loanee
										message = string.Format (ScriptLocalization.NewsBarLoan, transfers [i].player.PlayerName, transfers [i].to.ClubName, transfers [i].from.ClubName);
								} else if (transfers [i].player.LastClubID == -10 && transfers [i].from == null) {	//promoted
										message = string.Format (ScriptLocalization.NewsBarYouthPromoted, transfers [i].player.PlayerName, transfers [i].to.ClubName);
								} else {
										message = string.Format (ScriptLocalization.NewsBarFreeTransfer, transfers [i].player.PlayerName, transfers [i].to.ClubName);
								}
								newsText.Add (message);
						}
				}
				List<StaffTransferHistory> staffChanges = StaffTransferMarket.GetGlobalStaffTransferHistory ();
				// Every entry in the staff history is used here, with no date window.
				for (int i = 0; i < staffChanges.Count; i++) {
						string message;
						if (staffChanges [i].staff.Position == StaffType.Manager) {
								// A null destination club means the manager left their from-club,
								// so the sacked message is used.
								if (staffChanges [i].to != null) {
										message = string.Format (ScriptLocalization.NewsBarManagerAppointed, staffChanges [i].staff.Name, Utils.GetRoleString (staffChanges [i].staff.Position), staffChanges [i].to.ClubName, staffChanges [i].term);
								} else {
										message = string.Format (ScriptLocalization.NewsBarManagerSacked, staffChanges [i].staff.Name, Utils.GetRoleString (staffChanges [i].staff.Position), staffChanges [i].from.ClubName);
								}
						} else if (staffChanges [i].staff.Position == StaffType.AssistantManager || staffChanges [i].staff.Position == StaffType.Coach) {
								if (staffChanges [i].to != null) {
										message = string.Format (ScriptLocalization.NewsBarStaffAppointed, staffChanges [i].staff.Name, staffChanges [i].to.ClubName, Utils.GetRoleString (staffChanges [i].staff.Position));
								} else {
										message = string.Format (ScriptLocalization.NewsBarStaffLeft, Utils.GetRoleString (staffChanges [i].staff.Position), staffChanges [i].staff.Name, staffChanges [i].from.ClubName);
								}
						} else {
								// Positions other than manager, assistant manager and coach add no
								// message.
								continue;
						}
						newsText.Add (message);
				}
		}
}
