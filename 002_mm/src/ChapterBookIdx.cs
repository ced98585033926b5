using UnityEngine;

// Item and badge numbers the chapters name; each value is the number in its name.
public class ItemBookTreasure
{
	public enum eIdx { i712 = 712, i732 = 732, i733 = 733, i734 = 734, i801 = 801 }
}

public class ItemBookFood
{
	public enum eIdx { i587 = 587 }
}

public class ItemBookEquipment
{
	public enum eIdx { i570 = 570 }
}

public class BadgeBookMas
{
	public enum eIdx { i250 = 250, i252 = 252, i253 = 253, i254 = 254 }
}

public class BadgeBookStock
{
	public enum eIdx { i029 = 29, i239 = 239 }
}
