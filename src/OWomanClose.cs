/// <summary>
/// The outfits of a woman visitor's avatar, chosen as for the man's.
/// </summary>
public class OWomanClose : OManClose
{
}
