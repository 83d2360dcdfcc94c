/// <summary>
/// Hippo behaviour; adds nothing to AnimalEnemy's state and SetState.
/// </summary>
public class HippoEnemy : AnimalEnemy
{
}
