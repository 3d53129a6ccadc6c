// Stand-in for Opsive's character abilities (Jump, Fall, SpeedChange, HeightChange); they store their flags only.
namespace Opsive.UltimateCharacterController.Character.Abilities
{
    public abstract class Ability
    {
        public bool Enabled { get; set; } = true;

        public bool IsActive { get; internal set; }
    }

    public class Jump : Ability
    {
    }

    public class Fall : Ability
    {
    }

    public class SpeedChange : Ability
    {
    }

    public class HeightChange : Ability
    {
    }
}
