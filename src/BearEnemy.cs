/// <summary>
/// Bear behaviour; adds nothing, so its state and SetState come from AnimalEnemy.
/// </summary>
public class BearEnemy : AnimalEnemy
{
}
