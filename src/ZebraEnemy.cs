/// <summary>
/// Zebra behaviour; adds nothing, so state and SetState are AnimalEnemy's.
/// </summary>
public class ZebraEnemy : AnimalEnemy
{
}
