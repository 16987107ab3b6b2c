/// <summary>
/// Popup that presents a loan wage demand and applies it. SetPlayer works in steps of one twentieth
/// of the player's wage, which is 5% each. It takes the club wage estimate times 1.3, rounds it to
/// a step, and raises it to at least 4 steps (20%) and the player's minimum wage. The percentage is
/// capped at 200, which means 40 steps. The demand is then rounded to 5000 above 100000, 500 above
/// 10000, 100 above 1000, and otherwise 50. If the player has no club, only the player is stored.
/// OnAgreeClick has the board warn when the demand exceeds the remaining weekly budget with margin,
/// otherwise loans the player at that wage, and closes the popup in both cases.
/// </summary>
public class LoanAgreement_Popup : BasePanel
{
	private Player _player;

	private int _wageDemand;

	private int _wagePercent;

	[UnityEngine.SerializeField]
	private UnityEngine.UI.Text _body;

	[UnityEngine.SerializeField]
	private UnityEngine.UI.Text _wageRequestedText;

	[UnityEngine.SerializeField]
	private UnityEngine.UI.Text _availableWagesText;

	[UnityEngine.SerializeField]
	private UnityEngine.UI.Text _clubNameText;

	[UnityEngine.SerializeField]
	private UnityEngine.UI.Text _playerNameText;

	public LoanAgreement_Popup()
	{
	}

	public void SetPlayer(Player player)
	{
		this._player = player;
		if (this._player.GetClub() == null)
		{
			return;
		}
		this._clubNameText.text = this._player.GetClub().ClubName;
		this._playerNameText.text = this._player.PlayerName;
		float wageStep = this._player.Wage / 20;
		float wageDemand = Utils.RoundToIncrement(this._player.GetWageEstimateForClub(GameManager.Instance.GetMyClub()) * 1.3f, wageStep);
		if (wageDemand < wageStep * 4f)
		{
			wageDemand = wageStep * 4f;
		}
		while (wageDemand < this._player.GetMinimumWage())
		{
			wageDemand += wageStep;
		}
		this._wagePercent = (int)(wageDemand / wageStep) * 5;
		if (this._wagePercent > 200)
		{
			this._wagePercent = 200;
			wageDemand = wageStep * 40f;
		}
		if (wageDemand > 100000f)
		{
			wageDemand = Utils.RoundToIncrement(wageDemand, 5000f);
		}
		else if (wageDemand > 10000f)
		{
			wageDemand = Utils.RoundToIncrement(wageDemand, 500f);
		}
		else if (wageDemand > 1000f)
		{
			wageDemand = Utils.RoundToIncrement(wageDemand, 100f);
		}
		else
		{
			wageDemand = Utils.RoundToIncrement(wageDemand, 50f);
		}
		this._wageDemand = (int)wageDemand;
		this._body.text = string.Format(I2.Loc.ScriptLocalization.WillingToLoanToYourClub, new object[]
		{
			player.PlayerName,
			this._wagePercent,
			Utils.GetFormattedCurrency(this._player.Wage),
			Utils.GetFormattedCurrency(this._wageDemand)
		});
		this._wageRequestedText.text = Utils.GetFormattedCurrency(this._wageDemand);
		this._availableWagesText.text = string.Format(I2.Loc.ScriptLocalization.RemainingWageBudgetAmount, Utils.GetFormattedCurrency(GameManager.Instance.GetMyClub()._financeController.GetRemainingWageBudget(true)));
	}

	public void OnAgreeClick()
	{
		Club myClub = GameManager.Instance.GetMyClub();
		if (this._wageDemand > myClub._financeController.GetRemainingWeeklyWageBudgetWithMargin())
		{
			PanelManager.Instance.ShowWarning(I2.Loc.ScriptLocalization.The_Board, I2.Loc.ScriptLocalization.CannotProceedNotEnoughBudget, Avatar.GetSeedForBoard(myClub), false, false);
		}
		else
		{
			GameManager.Instance.GetMyClub()._squadController.Loan(this._player, this._wageDemand);
		}
		this.Dismiss();
	}

	public void OnDismissClick()
	{
		this.Dismiss();
	}
}
