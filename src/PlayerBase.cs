/*
 * Tracks one player's base health and mirrors every change to its health bar. When health reaches
 * zero or below, it declares the other player the winner and ends the game through GameBoard.
 */
using UnityEngine;

public class PlayerBase
{
    /// <summary>
    /// healthLabel must not be null, because SetHealth is called on it right away.
    /// </summary>
    public PlayerBase(Players player, int health, UIHealthBar healthLabel)
    {
        this.Player = player;
        this.Health = health;
        this.HealthMax = health;
        this.HealthLabel = healthLabel;
        this.HealthLabel.SetHealth(this.Health, this.HealthMax);
    }
    private int maxEnergy = 10;

    #region Getters/Setters
    public int Health { get; private set; }
    public int HealthMax { get; private set; }
    public bool SpecialMoveReady { get; private set; }
    public Players Player { get; private set; }
    public UIHealthBar HealthLabel { get; set; }
    #endregion

    public void Refresh(Players player, int health, UIHealthBar healthLabel)
    {
        this.Player = player;
        this.Health = health;
        this.HealthMax = health;
        this.HealthLabel = healthLabel;
        this.HealthLabel.SetHealth(this.Health, this.HealthMax);
    }

    /// <summary>
    /// Health is not clamped at zero. Every hit that leaves it at zero or below calls Die again.
    /// </summary>
    public void Damage(int amount)
    {
        this.Health -= amount;
        this.HealthLabel.SetHealth(this.Health, this.HealthMax);
        if (this.Health <= 0)
        {
            Die();
        }
    }

    public void Heal(int amount)
    {
        this.Health += amount;
        this.HealthLabel.SetHealth(this.Health, this.HealthMax);
        Debug.Log("Health: " + this.Health);
    }

    /// <summary>
    /// The winner is always the opposite side. WinningPlayer is set before SetGameOver raises
    /// OnGameOver.
    /// </summary>
    public void Die()
    {
        if (this.Player == Players.Right)
        {
            EndGameReview.Show(Players.Left);
            GameBoard.Instance.WinningPlayer = Players.Left;
        }
        else
        {
            EndGameReview.Show(Players.Right);
            GameBoard.Instance.WinningPlayer = Players.Right;
        }
        GameBoard.Instance.SetGameOver();
    }
}
