using UnityEngine;
public class SpriteRoot : MonoBehaviour { public SpriteMesh spriteMesh; }
public class SpriteBase : SpriteRoot {}
public class AutoSpriteBase : SpriteBase {}
public class PackedSprite : AutoSpriteBase {}
public class SpriteText : MonoBehaviour {}
public class UIButton : AutoSpriteBase {}
public class UIActionBtn : UIButton {}
public class SpriteMesh {}
public class AnimationInstance {}
public class TextureAnimationInstance : AnimationInstance {}
public struct POINTER_INFO {}
public class UIManager : MonoBehaviour {}
