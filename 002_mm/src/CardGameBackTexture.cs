/*
 * Draws two screen-sized sprites centred on the battle camera's draw rect, each coloured by a
 * one-pixel texture: a white background overlay and a white flash layer. The overlay's alpha fades
 * in as a synchro bar value drops, and the flash layer is shown for a few frames after callFlush.
 * updateBackGround is expected to run once per frame, because it both recolours the overlay and
 * counts down the flash. setUp shows the overlay, and Destroy deletes both sprites and drops every
 * reference, so no other method can be used after it.
 */
using UnityEngine;

public class CardGameBackTexture {

    private Texture2D BackTexture{get;set;}
    private Material BackMaterial{get;set;}



    private Texture2D FlushTexture{get;set;}
    private Material FlushMaterial{get;set;}



    private Texture2D InnerFlush{get;set;}

    /// <summary>
    /// Bar values at or above this give a fully transparent overlay; below it, alpha rises linearly
    /// toward cBackMaxAlpha.
    /// </summary>
    private const float cBackStartFade = 50.0f;
    private const float cBackMaxAlpha = 0.9f;
    /// <summary>
    /// Number of updateBackGround calls during which the flash sprite stays visible after
    /// callFlush.
    /// </summary>
    private const int cFlushFrame = 5;
    private const float cFrameDiff = 10.0f;


    private Rect rect;

    private Sprite BackSprite;

    private float backOffsetZ;

    private float mBackPosition;

    private float cameraHight;
    private float cameraWidth;
    private Vector2 cameraCenter;

    private Sprite FlushSprite;
    private float mFlushOffsetZ;

    /// <summary>
    /// Flash frames still to show; zero means the flash sprite is hidden.
    /// </summary>
    private int mFlushCount;

    private Vector3 globalCenterVec;

    public CardGameBackTexture(){

        mFlushCount = 0;

        // Starts as one fully transparent white pixel; setBackGroundColor later rewrites this
        // pixel.
        BackTexture = new Texture2D(1,1);
        BackTexture.SetPixel(0,0,new Color(1.0f,1.0f,1.0f,0f));
        BackTexture.Apply();

        FlushTexture = new Texture2D(1,1);
        FlushTexture.SetPixel(0,0,new Color(1.0f,1.0f,1.0f,0f));
        FlushTexture.Apply();

        // Both materials are copies of one loaded material, so each one can carry its own texture.
        Material skillMat = Resources.Load(
            "Materials/Shader/Mobile.Particles.Additive", typeof(Material)) as Material;
        BackMaterial = new Material(skillMat);
        FlushMaterial = new Material(skillMat);


        rect = BattleCamera.GetBattleCamera.CameraDrawRect;

        // The centre is taken from the camera rect in screen space and converted to world space
        // below, so both sprites cover the drawn area.
        cameraHight = rect.yMax - rect.yMin;
        cameraWidth = rect.xMax - rect.xMin;
        cameraCenter = new Vector2(rect.xMin + cameraWidth/2.0f,rect.yMax - cameraHight/2.0f);

        backOffsetZ = 15.0f;
        // The flash layer sits 0.01 below the background in z, so the two quads never share the
        // same depth.
        mFlushOffsetZ = backOffsetZ-0.01f;


        globalCenterVec = CalcCamera.ScreenToGlobal(cameraCenter);
        Vector3 tmp_backPosition_vec = new Vector3(globalCenterVec.x,globalCenterVec.y,backOffsetZ);
        Vector3 tmp_flushPosition_vec = new Vector3(globalCenterVec.x,globalCenterVec.y,mFlushOffsetZ);


        BackSprite = Sprite.Create("CardGameBack",tmp_backPosition_vec);
        BackSprite.Hide(true);
        ((SpriteRoot)BackSprite).CalcCamera = CalcCamera.GetCamera;
        BackSprite.Setup(CalcCamera.PixelSizeToWorldSize(1024.0f),CalcCamera.PixelSizeToWorldSize(768.0f),
             Vector2.zero,new Vector2(1024.0f,rect.yMax - rect.yMin),BackMaterial);
        ((SpriteRoot)BackSprite).anchor = SpriteRoot.ANCHOR_METHOD.MIDDLE_CENTER;
        BackSprite.transform.position = tmp_backPosition_vec;
        BackSprite.Hide(true);




        FlushSprite = Sprite.Create("FlushBack",tmp_flushPosition_vec);
        FlushSprite.Hide(true);
        ((SpriteRoot)FlushSprite).CalcCamera = CalcCamera.GetCamera;
        FlushSprite.Setup(CalcCamera.PixelSizeToWorldSize(1024.0f),CalcCamera.PixelSizeToWorldSize(768.0f),
             Vector2.zero,new Vector2(1024.0f,rect.yMax - rect.yMin),FlushMaterial);
        ((SpriteRoot)FlushSprite).anchor = SpriteRoot.ANCHOR_METHOD.MIDDLE_CENTER;
        FlushSprite.transform.position = tmp_flushPosition_vec;

        // The flash texture becomes opaque white once here; after this only the sprite's
        // visibility changes.
        FlushTexture.SetPixel(0,0,new Color(1,1,1,1));
        FlushTexture.Apply();
        FlushMaterial.mainTexture = FlushTexture;
    }

    /// <summary>
    /// Pushes the new pixel with Apply and reassigns the texture, so the overlay shows the colour
    /// from this frame.
    /// </summary>
    private void setBackGroundColor(Color col){
        BackTexture.SetPixel(0,0,col);
        BackTexture.Apply();
        BackMaterial.mainTexture = BackTexture;
    }

    public void updateBackGround(float inSynchroBarPoint){
        // Example: a value of 25 gives (1 - 25/50) * 0.9 = 0.45; a value of 0 gives 0.9; any value
        // of 50 or more gives 0.
        float Alpha = inSynchroBarPoint < cBackStartFade ? (1.0f - inSynchroBarPoint/cBackStartFade)*cBackMaxAlpha : 0 ;
        Color col = new Color(1f,1f,1f,Alpha);

        setBackGroundColor(col);

        // After callFlush sets the counter to 5, the next five calls show the flash and count down
        // to 0, and the sixth call hides it.
        if(mFlushCount != 0){
            FlushSprite.Hide(false);
            mFlushCount--;
        }else{
            FlushSprite.Hide(true);
        }
    }

    public void callFlush(){
        mFlushCount = cFlushFrame;
    }

    public void DontDisplay(){
    }

    public void Destroy(){
        BackSprite.Delete();
        Object.Destroy(BackSprite.gameObject);
        BackSprite = null;

        BackMaterial.mainTexture = null;
        BackMaterial = null;
        BackTexture = null;

        FlushSprite.Delete();
        Object.Destroy(FlushSprite.gameObject);
        FlushSprite = null;

        FlushMaterial.mainTexture = null;
        FlushMaterial = null;
        FlushTexture = null;
    }

    /// <summary>
    /// A value of 100 is above the fade start, so the overlay appears fully transparent until the
    /// bar drops below 50.
    /// </summary>
    public void setUp(){
        updateBackGround(100.0f);
        BackSprite.Hide(false);
    }
}
