/// <summary>
/// Inventory entry identified only by its name, which Collectable takes from the picked object's
/// name.
/// </summary>
public class Item
{
    public string name;
    public Item (string _name)
    {
        this.name = _name;
    }
}
