/*
 * Spawns a stream of charging character sprites for a battle effect and drives them every frame. A
 * tick counter advances every 0.05s. On each odd tick it builds one character, whose side, partner
 * flag and height come from the tick count, plus three delayed afterimages, all kept in one list.
 * Each update advances every sprite, destroys and drops those that report IsEnd, then updates the
 * shared animation manager and the splash manager. Sprites reach that splash manager through
 * getSplashManager. After Destroy the list is null, so update must not be called again.
 */
using UnityEngine;
using System.Collections.Generic;

public class SPBeatStream{
	private const float cAttackWait = 0.05f;

    private Rect rect;

    /// <summary>
    /// Heights in a 192-unit reference space, scaled to the draw rect and picked in turn by spawn
    /// group.
    /// </summary>
    private float[] mPosYTable;
    private List<SPEffBeatBattle> mSprites;
    private SPS1AnimationManager mAnimManager;
	private SPEffUsefulSplashEnm mSplash;

    private int madeSpriteNum;
    
    private float mTime;

    public SPBeatStream()
    {
        mAnimManager = new SPS1AnimationManager();
        rect = BattleCamera.GetBattleCamera.CameraDrawRect;
        mSprites = new List<SPEffBeatBattle>();
		mSplash = new SPEffUsefulSplashEnm();
        madeSpriteNum = 0;
        // Built after rect is set, because ScalingY reads rect. With a 384-high rect,
        // ScalingY(180) is 360.
        mPosYTable = new float[]{
            ScalingY(180),
            ScalingY(120),
            ScalingY(10),
            ScalingY(60),
            ScalingY(100),
            ScalingY(170),
            ScalingY(20),
            ScalingY(90),
            ScalingY(50),
            ScalingY(130),
            ScalingY(10),
        };
        mTime = 0f;
    }


    public void update()
    {
        mTime += Time.deltaTime;
		
		// Only counts 1, 3, 5 and so on spawn, so a new character appears every second tick, about
		// every 0.1s.
		if( mTime > cAttackWait ){
	        if ((madeSpriteNum & 1) == 1)
	        {
	            MakeSprite();
	        }
			
			mTime = 0f;
			++madeSpriteNum;
		}
        SpritesUpdate();
		
		mSplash.update();
    }

    public SPEffUsefulSplashEnm getSplashManager(){
        return mSplash;
    }

    private void SpritesUpdate()
    {
        if (mSprites.Count > 0)
        {
            for (int i = 0; i < mSprites.Count; ++i)
            {
                mSprites[i].update();

                if (mSprites[i].IsEnd())
                {
                    mSprites[i].Destroy();
                    mSprites.RemoveAt(i);
                    // Stepping i back keeps the element that slides into slot i from being
                    // skipped.
                    --i;
                }
            }

        }

        if (mAnimManager != null)
        {
            mAnimManager.update();
        }
        
    }

    public void Destroy(){
        if (mSprites != null && mSprites.Count > 0){
            for (int i = 0; i < mSprites.Count; ++i)
            {
                mSprites[i].Destroy();
            }
        }
        mSprites = null;

		mSplash.Destroy();
		if( mAnimManager != null ){
			mAnimManager.Destroy();
		}
    }

    private float ScalingY(float y)
    {
        float screenRate = (rect.yMax - rect.yMin) / 192.0f;
        return y * screenRate;
    }

    private void MakeSprite()
    {
        // Three afterimages follow the main sprite; each getBuler call waits another 0.1s before
        // starting.
        SPEffBeatBattle sprite = getChara();
        mSprites.Add(sprite);
        mSprites.Add(sprite.getBuler());
        mSprites.Add(sprite.getBuler());
        mSprites.Add(sprite.getBuler());
        SoundManager.PlaySE3D(SoundManager.eSELabel.SE_finishmove_hit,sprite.CharaSprite.transform.position);

    }

    private SPEffBeatBattle getChara()
    {
        // Spawns happen at odd counts, so counts 1, 3, 5 give groups 0, 1, 2. Group 2 uses row 2,
        // {true,true}: a partner entering from the left, at height index 2.
        int group = (madeSpriteNum >> 1);
        int num = group % mPosYTable.Length;
        bool[,] lrAndPsyExists = {
			{false,true},
			{true,false},
			{true,true},
			{false,false},
		};
        bool isPartner = lrAndPsyExists[group % 4,0];
        bool isLeft = lrAndPsyExists[group % 4, 1];
        // Example: yMax 384, rect height 384 (scale 2), index 0 gives 384 - 360 + 60 = 84.
        float posY = rect.yMax - mPosYTable[num] + 60f;
        var sprite = new SPEffBeatBattle(isPartner, isLeft, posY, 0f,this, mAnimManager);

        return sprite;
    }

    public int getMadeSpriteNum()
    {
        return madeSpriteNum;
    }


}
