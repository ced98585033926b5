/*
 * Builds a cut-in background. A fixed texture goes into a private copy of an alpha material, and
 * its sprite sits at the battle camera's screen center at depth 20, stretched and rotated by
 * partner level. Each update call shifts the texture's horizontal offset to scroll the image, and
 * Destroy tears the sprite down.
 */
using UnityEngine;
using System;

public class CutInBackGround
{
    private const float cTime = 0.9f;
    private const float offsetInit = 1.0f;
    private const float cOffsetMin = 0.82f;

    public Sprite BGSprite
    {
        get;
        set;
    }
    private int mPartnerLv;
    private String mTextureName;
    private Material mMaterial;
    private Texture texture;
    private float mOffset = 1.0f;

    private float mSpeed = 1.5f;

    private Rect mCameraRect;
    private float mOffsetZ;

    public CutInBackGround(SpecialBattleManager.ePartnerType inPartnerType, int inPartnerLv)
    {
        BGSprite = null;
        mPartnerLv = inPartnerLv;

        mTextureName = getTextureAdress();
        Material material = Resources.Load("Materials/BG/BGAlphaMaterial", typeof(Material)) as Material;
        // Because the material is copied, the per-frame SetTextureOffset in update changes only
        // this background and not the shared loaded asset.
        mMaterial = new Material(material);

        texture = Resources.Load("Textures/BG/" + mTextureName, typeof(Texture)) as Texture;
        mMaterial.mainTexture = texture;

        mCameraRect = BattleCamera.GetBattleCamera.CameraDrawRect;

        mOffsetZ = 20;
        BGSprite = Sprite.Create(mTextureName, Vector3.zero);

        float w = 768;
        float h = 256;
        // texture.width * w / texture.width reduces to w, so the sprite is sized as 768 by 256
        // canvas pixels whatever the texture's real size.
        float calcW = CalcCamera.PixelSizeToWorldSize(texture.width * w / texture.width);
        float calcH = CalcCamera.PixelSizeToWorldSize(texture.height * h / texture.height);
        BGSprite.Setup(calcW, calcH, Vector2.zero, new Vector2(texture.width, texture.height), mMaterial);
        BGSprite.CalcCamera = CalcCamera.GetCamera;
        BGSprite.anchor = SpriteRoot.ANCHOR_METHOD.MIDDLE_CENTER;

        //テクスチャオフセット
        mOffset = offsetInit;

        //カメラのサイズ取得、
        //canvasは横768,縦256は全画面基準,カメラからスクリーンの距離は20、

        Vector2 cameraWH = new Vector2(mCameraRect.width + 40, mCameraRect.height + 40);

        // cameraWH pads the camera rect by 40 in each dimension. Level 1 stretches to it: a 960 by
        // 640 rect gives scales 1000/768 ≈ 1.30 and 680/256 ≈ 2.66. A level outside 1–3 leaves the
        // sprite where Sprite.Create put it, unscaled.
        switch (mPartnerLv)
        {
            case 1:
                //カメラの位置にする
                BGSprite.transform.position = CalcCamera.ScreenToGlobal(new Vector2(mCameraRect.center.x, mCameraRect.center.y), mOffsetZ);
                //常に画面を埋めるようにサイズ調整
                BGSprite.transform.localScale = new Vector3(cameraWH.x / w, cameraWH.y / h, 1.0f);
                break;
            // Turned 90 degrees, the 256-pixel side lies across the screen, so a uniform scale of
            // padded width over 256 makes it span that width.
            case 2:
                BGSprite.anchor = SpriteRoot.ANCHOR_METHOD.MIDDLE_CENTER;

                //スタート位置
                BGSprite.transform.position = CalcCamera.ScreenToGlobal(new Vector2(mCameraRect.center.x, mCameraRect.center.y), mOffsetZ);
                //回転と大きさの調整
                BGSprite.transform.localScale = new Vector3(cameraWH.x / h, cameraWH.x / h, 1);
                BGSprite.transform.eulerAngles = new Vector3(0, 0, 90);
                break;
            // Turned 135 degrees, the short side is scaled to the padded rect's diagonal; for 1000
            // by 680 that is about 1209/256 ≈ 4.72.
            case 3:
                BGSprite.anchor = SpriteRoot.ANCHOR_METHOD.MIDDLE_CENTER;
                BGSprite.transform.position = CalcCamera.ScreenToGlobal(new Vector2(mCameraRect.center.x, mCameraRect.center.y), mOffsetZ);
                BGSprite.transform.eulerAngles = new Vector3(0, 0, 135);
                BGSprite.transform.localScale = new Vector3(cameraWH.magnitude / (h), cameraWH.magnitude / (h), 1);
                break;
        }
    }

    private void EffectProc()
    {

    }

    private string getTextureAdress()
    {
        string r = "Btl_Spe_BG_UG_A";
        return r;
    }

    //trueで終了時
    public bool update()
    {
        // Always returns false. The offset drops by 1.5 per second and wraps back into 0–1, so
        // 0.02 − 0.05 = −0.03 becomes 0.97.
        bool r = false;
        //スクロール
        mOffset -= mSpeed * Time.deltaTime;
        while (mOffset < 0)
        {
            mOffset = offsetInit + mOffset;
        }
        //materialの必要な要素セット
        mMaterial.SetTextureOffset("_MainTex", new Vector2(mOffset, 0));

        return r;
    }

    /// <summary>
    /// References are cleared, so a second call finds BGSprite null and does nothing.
    /// </summary>
    public void Destroy()
    {
        if (BGSprite != null)
        {
            BGSprite.Hide(true);
            BGSprite.Delete();
            GameObject.Destroy(BGSprite.gameObject);
            texture = null;
            mMaterial.mainTexture = null;
            mMaterial = null;
            BGSprite = null;
        }
    }

}
