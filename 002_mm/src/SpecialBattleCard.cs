using UnityEngine;
using System.Runtime.CompilerServices;

/// <summary>
/// Base for a card drawn as stacked PackedSprite layers: main, effect, optional added sprite and
/// optional shadow. Every layer is placed, rotated and scaled from the same mCurrentPosition and
/// angles. Subclasses pick the face graphics in changeCardState.
/// </summary>
public abstract class SpecialBattleCard
{

    /// <summary>
    /// Cardのメイン
    /// </summary>
    protected PackedSprite mMainCard;
    /// <summary>
    /// Cardビリビリエフェクト
    /// </summary>
    protected PackedSprite mEffectCard;

    /// <summary>
    /// CardのAddCardの
    /// </summary>
    protected PackedSprite mAddedCard;

    /// <summary>
    /// Card影
    /// </summary>
    protected PackedSprite mShadowCard;

    /// <summary>
    /// Card中身
    /// </summary>
    protected PackedSprite mInnerCard;

    /// <summary>
    /// Card幅
    /// </summary>
    protected float mCardWidth;
    /// <summary>
    /// Card高さ
    /// </summary>
    protected float mCardHeight;

    /// <summary>
    /// Whetherホールドの上AddCard
    /// </summary>
    protected bool hasAddCard = false;

    /// <summary>
    /// Cardを反転するか
    /// </summary>
    protected bool isBack = false;

    /// <summary>
    /// Cardの限り静的ではなく場所(Currentの再設定に使用する))
    /// </summary>
    /// <value>The m wait position.</value>
    protected Vector2 mWaitePosition;
    /// <summary>
    /// ポジション
    /// </summary>
    /// <value>The m current position.</value>
	public Vector2 mCurrentPosition;

    /// <summary>
    /// ターンの付加的な加速度
    /// </summary>
    protected float mAddTurn = 0;

    /// <summary>
    /// ReverseCardのCurrent角度
    /// </summary>
    protected float mRot = 0;
    /// <summary>
    /// MainスプライトのデザイナがlocalScaleの状態に基づいて拡大の基礎になります。
    /// </summary>
    /// <value>The m main local scale.</value>
    private Vector3 mMainLocalScale;
    /// <summary>
    /// Main倍率適応ではないWidth
    /// </summary>
    protected float mMainLocalWidth;
    /// <summary>
    /// Main倍率適応ではないHeight
    /// </summary>
    protected float mMainLocalHeight;

    /// <summary>
    /// ゆらゆら動くSpeed
    /// </summary>
    private float mWaveSpeed = 1; 
    /// <summary>
    /// Cardの上部ホールドの追加Cardを使用する場合、これはZ位置、デフォルト1
    /// </summary>
    protected float mAddedCardZPosition = 1 ;
    /// <summary>
    /// ゆらゆら左右の幅
    /// </summary>
    private float mWaveSizeX = 1;
    /// <summary>
    /// ゆらゆら上下の幅
    /// </summary>
    private float mWaveSizeY = 1;
    /// <summary>
    /// WaveSinWaveの使用
    /// </summary>
    private float mWaveSin = 0;

    /// <summary>
    /// カードのz軸角度
    /// </summary>
    private float mEnglesZ = 0;
    /// <summary>
    /// カードのY軸角度
    /// </summary>
    private float mEnglesY = 0;

    /// <summary>
    /// MainCardprefabZ位置
    /// </summary>
    protected float mMainCardZPosition = 10f;
    /// <summary>
    /// エフェクトCardprefabZ位置
    /// </summary>
    protected float mEffectCardZPosition = 7;

    /// <summary>
    /// 色を表示するか
    /// </summary>
    protected bool isSetColor;
    /// <summary>
    /// 強制的に設定する色
    /// </summary>
    protected Color orderSetColor;

    /// <summary>
    /// 影エフェクトを使用する場合、位置のオフセット
    /// </summary>
    private float mShadowDiffX;
    /// <summary>
    /// 影エフェクトを使用する場合、位置のオフセット
    /// </summary>
    private float mShadowDiffY;
    /// <summary>
    /// 影エフェクトを使用する場合、倍量
    /// </summary>
    private float mShadowMag;
    /// <summary>
    /// 影エフェクトを使用する場合のZ位置
    /// </summary>
    private float mShadowOffsetZ = 0;

    /// <summary>
    /// これは、文字列Cardprefabへのアドレスです
    /// </summary>
    private string mMainPrefabAdrres;

    /// <summary>
    /// 相互作用的にFlipカード時のすべての角度
    /// </summary>
    protected float mTurnAddRot = 0;
    /// <summary>
    /// 相互作用的にFlipカードCurrentの角度
    /// </summary>
    protected float mTurnRot = 0;

    /// <summary>
    /// 相互作用的反転して実行するフラグ
    /// </summary>
    protected bool isExecTurn = false;

    /// <summary>
    /// RollのX軸プリセット角度
    /// </summary>
    private float presetXAngle = 0f;
    /// <summary>
    /// RollのZ軸プリセット角度
    /// </summary>
    private float presetZAngle = 0f;

    /// <summary>
    /// AddCardを同期して表示するか
    /// </summary>
    private bool isSyncAddSprite = true;

    /// <summary>
    /// The sprites start hidden. mMainLocalScale is captured after setLocation, so it holds the
    /// prefab's own scale before any magnification.
    /// </summary>
    public SpecialBattleCard(string inPrefabAddrress, string inEffectAddress, bool isBack, Vector2 inWaitePosition, float inAddTurn, float inCardWidth, float inCardHeight)
    {
        this.isSetColor = false;
        this.mCardWidth = inCardWidth;
        this.mCardHeight = inCardHeight;
        this.mMainLocalWidth = mCardWidth;
        this.mMainLocalHeight = mCardHeight;

        this.isBack = isBack;

        this.mWaitePosition = inWaitePosition;
        this.setRotAngle(inAddTurn);

        //リセット
        this.mRot = 0;

        mMainCard = PackedSprite.Instantiate(PackedSprite.LoadFromResource(inPrefabAddrress), Vector3.zero, Quaternion.identity) as PackedSprite;
        mEffectCard = PackedSprite.Instantiate(PackedSprite.LoadFromResource(inEffectAddress), Vector3.zero, Quaternion.identity) as PackedSprite;

        this.mMainPrefabAdrres = inPrefabAddrress;

        mMainCard.CalcCamera = CalcCamera.GetCamera;
        mEffectCard.CalcCamera = CalcCamera.GetCamera;

        mMainCard.Hide(true);
        mEffectCard.Hide(true);

        //リセット
        setLocation(inWaitePosition);

        mMainLocalScale = mMainCard.transform.localScale;
    }

    public void setLocation(float x, float y)
    {
        this.mWaitePosition = new Vector2(x, y);
        this.mCurrentPosition = mWaitePosition;
        this.UpdateLocation();
    }

    /// <summary>
    /// Cardの色を設定します
    /// </summary>
    /// <param name="color">Color.</param>
    public void setSetColor(Color color)
    {
        isSetColor = true;
        orderSetColor = color;
        this.changeCardState();
    }

    /// <summary>
    /// Cardの色を元に戻す
    /// </summary>
    public void setRemoceSetColor()
    {
        isSetColor = false;
        // Only the flag is cleared here. The sprite keeps its last color until a subclass redraws
        // it in changeCardState.
        orderSetColor = Color.black;
    }

    /// <summary>
    /// Cardの影を設定する
    /// </summary>
    /// <param name="diffX">影の位置Ｘ</param>
    /// <param name="diffY">影の位置Ｙ</param>
    /// <param name="shadowOffsetZ">影のZ位置</param>
    /// <param name="col">影の色</param>
    /// <param name="inScaleMag">スケール倍管理</param>
    public void setShadowCard(float diffX, float diffY, float shadowOffsetZ, Color col, float inScaleMag)
    {
        mShadowCard = PackedSprite.Instantiate(PackedSprite.LoadFromResource(mMainPrefabAdrres), Vector3.zero, Quaternion.identity) as PackedSprite;
        mShadowCard.CalcCamera = CalcCamera.GetCamera;

        mShadowCard.SetColor(col);

        mShadowMag = inScaleMag;
        // The shadow copies the main prefab and takes the main sprite's current scale times its
        // own multiplier. Later setMagnification calls keep that ratio.
        mShadowCard.transform.localScale = mMainCard.transform.localScale * mShadowMag;

        mShadowOffsetZ = shadowOffsetZ;
        this.mShadowDiffX = diffX;
        this.mShadowDiffY = diffY;

    }

    /// <summary>
    /// Cardのメインの高さを変更
    /// </summary>
    /// <param name="inOffsetZ">高さ</param>
    public void ChangeMainOffsetZ(float inOffsetZ)
    {
        this.mMainCardZPosition = inOffsetZ;
    }

    /// <summary>
    /// カード上にカードを追加(ヒールメッセージ、ダメージメッセージは上記のために)
    /// </summary>
    /// <param name="prefabUrl">Prefabのアドレス</param>
    /// <param name="inZPosition">Z位置</param>
    public void setAddCardSprite(string prefabUrl , float inZPosition)
    {
        mAddedCard = PackedSprite.Instantiate(PackedSprite.LoadFromResource(prefabUrl), Vector3.zero, Quaternion.identity) as PackedSprite;
        mAddedCard.CalcCamera = CalcCamera.GetCamera;
        mAddedCard.Hide(true);
        this.hasAddCard = true;
        this.mAddedCardZPosition = inZPosition;
    }

    /// <summary>
    /// 倍率を設定します
    /// </summary>
    /// <param name="mag"></param>
    public virtual void setMagnification(float mag)
    {
        // The scale is always taken from the prefab's original localScale, so repeated calls never
        // compound. Z is not scaled. Width and height used for hit tests scale with it.
        Vector3 change = new Vector3(mMainLocalScale.x * mag, mMainLocalScale.y * mag, mMainLocalScale.z);

        mMainCard.transform.localScale = change;
        mEffectCard.transform.localScale = change;

        if (hasAddCard && isSyncAddSprite)
        {
            mAddedCard.transform.localScale = change;
        }

        if (mShadowCard != null)
        {
            //影は倍率がMainとは別にある
            mShadowCard.transform.localScale = change * mShadowMag;
        }

        //倍率を適用して領域を設定
        this.mCardWidth = mMainLocalWidth * mag;
        this.mCardHeight = mMainLocalHeight * mag;
    }

    /// <summary>
    /// Rotを0に戻ってIsBack変更
    /// </summary>
    /// <param name="isBack">前後</param>
    public void resetRot(bool isBack)
    {
        this.mRot = 0;
        this.IsBack = isBack;
        this.setEulerAngles(this.mRot);
    }

    /// <summary>
    /// Rot状態を設定して、再設定
    /// </summary>
    /// <param name="inRot"></param>
    /// <param name="isBack"></param>
    public void setRot(float inRot, bool isBack)
    {
        this.mRot = inRot;
        this.IsBack = isBack;
        this.setEulerAngles(this.mRot);
    }

    /// <summary>
    /// 保存されているポジションでは対応していません
    /// </summary>
    /// <param name="offsetVec"></param>
    public void changeUseOffset(Vector2 offsetVec)
    {
        this.mCurrentPosition = mWaitePosition + offsetVec;
        this.UpdateLocation();
    }

    /// <summary>
    /// Cardの位置を更新する
    /// </summary>
    /// <param name="position">Position.</param>
    public void setLocation(Vector2 position)
    {
        this.setLocation(position.x, position.y);
    }

    /// <summary>
    /// Current角度を直接取得・設定する
    /// </summary>
    /// <value>The force mrot.</value>
    public float ForceMrot
    {
        get
        {
            return mRot;
        }

        set
        {
            mRot = value;
        }
    }
    /// <summary>
    /// 相互作用的にFlipカードCurrentの角度
    /// </summary>
    public float MTurnRot
    {
        get
        {
            return mTurnRot;
        }
    }

    public void setupRotUpdate()
    {
        mRot = 0;
    }

    /// <summary>
    /// Y軸に回転角度を設定
    /// </summary>
    /// <param name="inRot">角度</param>
    private void setEulerAngles(float inRot)
    {

        // mAddTurn is kept positive by setRotAngle, and the direction is kept in
        // isRotateClockWise. Counter-clockwise cards mirror the angle here.
        this.mEnglesY = (isRotateClockWise) ? inRot : -inRot;
        Vector3 rotVector = new Vector3(presetXAngle, mEnglesY, presetZAngle + mEnglesZ);
        this.mMainCard.transform.eulerAngles = rotVector;
        this.mEffectCard.transform.eulerAngles = rotVector;

        if (hasAddCard && isSyncAddSprite)
        {
            this.mAddedCard.transform.eulerAngles = rotVector;
        }

        if (this.mShadowCard != null)
        {
            this.mShadowCard.transform.eulerAngles = rotVector;
        }

    }

    /// <summary>
    /// X軸に回転角度プリセットを設定
    /// </summary>
    /// <param name="inXAngle"></param>
    public void setPresetXAngle(float inXAngle)
    {
        this.presetXAngle = inXAngle;
    }

    /// <summary>
    /// Z軸に回転角度プリセットを設定
    /// </summary>
    /// <param name="inZAngle"></param>
    public void setPresetZAngle(float inZAngle)
    {
        this.presetZAngle = inZAngle;
    }

    /// <summary>
    /// Z回転Setし、
    /// </summary>
    /// <param name="rollAngle"></param>
    public void setRoll(float rollAngle)
    {
        // The roll is stored as 360 minus the angle, so a positive rollAngle turns the sprites the
        // other way about Z. Unlike setEulerAngles, this ignores presetZAngle, so a later
        // setEulerAngles call adds presetZAngle back on top of the roll.
        this.mEnglesZ = 360.0f - rollAngle;

        Vector3 rotVector = new Vector3(presetXAngle, mEnglesY, mEnglesZ);
        this.mMainCard.transform.eulerAngles = rotVector;
        this.mEffectCard.transform.eulerAngles = rotVector;

        if (hasAddCard && isSyncAddSprite)
        {
            this.mAddedCard.transform.eulerAngles = rotVector;
        }

        if (this.mShadowCard != null)
        {
            this.mShadowCard.transform.eulerAngles = rotVector;
        }

    }

    /// <summary>
    /// 2ベクトルを結ぶ直線に対して、指定位置がどちら側にあるかを判定する
    /// </summary>
    /// <returns><c>true</c>, if for tow vector was checked, <c>false</c> otherwise.</returns>
    /// <param name="inPos">入力測定する位置</param>
    /// <param name="inVec1">位置ベクトルを切断</param>
    /// <param name="inVec2">位置ベクトルを切断</param>
    /// <param name="isExistUp">直線の上側にあるかを判定するか</param>
    private bool checkPositionForTowVector(Vector2 inPos, Vector2 inVec1, Vector2 inVec2 , bool isExistUp)
    {
        Vector2 ch1;
        Vector2 ch2;

        if(inVec1.x > inVec2.x)
        {
            ch1 = inVec2;
            ch2 = inVec1;
        }else{
            ch1 = inVec1;
            ch2 = inVec2;
        }

        if(inPos.x < ch1.x || ch2.x < inPos.x)
        {
            return false;
        }

        // The x-range check above keeps this division finite unless both points share an x. Then
        // center.x is 0 and the slope is infinite or NaN.
        Vector2 center = ch2 - ch1;

        //傾きを計算する
        float c = center.y / center.x;

        //切片を計算する
        float b = ch1.y - c * ch1.x;

        float y = c * inPos.x + b;

        bool judge = true;
        if (isExistUp)
        {
            judge = inPos.y >= y;
        }
        else
        {
            judge = inPos.y <= y;
        }

        return judge;
    }

    /// <summary>
    /// ベクトルを指定角度だけ回転する
    /// </summary>
    /// <returns>The trigonometry vector.</returns>
    private Vector2 rotChangeVector(Vector2 inVec , float inEngle)
    {
        float settingEngle = Mathf.PI * inEngle / 180f;

        float angle = 0f;
        //角度計算を行う

        angle = Mathf.Acos(inVec.x / inVec.magnitude) + settingEngle;

        float x = Mathf.Cos(angle) * inVec.magnitude;

        float y = Mathf.Sin(angle) * inVec.magnitude;

        return new Vector2(x, y);
    }


    public void Hide(bool b)
    {
        this.mMainCard.Hide(b);
        // The effect layer is always hidden here, even when showing the card. It is shown only by
        // the play*Animation calls.
        this.mEffectCard.Hide(true);

        if(this.mShadowCard != null){
            this.mShadowCard.Hide(b);
        }
    }

    public void Hide_AddCard(bool b)
    {
        if (this.hasAddCard)
        {
            this.mAddedCard.Hide(b);
        }
    }

    /// <summary>
    /// ビリビリ表示・再生
    /// </summary>
    public void playHitAnimation()
    {             
        if (mEffectCard != null)
        {

            mEffectCard.Hide(false);
            mEffectCard.PlayAnim(0);

        }
    }

    /// <summary>
    /// カードエフェクト失敗アニメーション
    /// </summary>
    public void playFailAnimation()
    {
        this.mEffectCard.Hide(false);
        this.mEffectCard.PlayAnim(1);
    }

    /// <summary>
    /// アニメーションを非表示カードエフェクト
    /// </summary>
    public void EffHide()
    {
        this.mEffectCard.Hide(true);
    }

    protected abstract void changeCardState();

    public void setupTurn(float inAddRot, bool face)
    {
        this.isExecTurn = true;

        this.mTurnAddRot = inAddRot;

        this.mTurnAimIsFace = face;
    }

    /// <summary>
    /// Are displayed are synchronized.
    /// </summary>
    /// <value><c>true</c> if AddSprite synch; otherwise, <c>false</c>.</value>
    public bool SynchAddSprite
    {
        get
        {
            return isSyncAddSprite;
        }
        set
        {
            isSyncAddSprite = value;
        }
    }

    /// <summary>
    /// ゆらゆら浮遊Beingを作成して、開始するには
    /// </summary>
    /// <param name="inPresetWaveSin">開始Current角度</param>
    /// <param name="inWaveSpeed">ウェーブSpeed</param>
    /// <param name="inWaveSizeX">ウェーブXの長さ</param>
    /// <param name="inWaveSizeY">ウェーブYの長さ</param>
    public void setUpFloating(float inPresetWaveSin , float inWaveSpeed, float inWaveSizeX, float inWaveSizeY)
    {
        this.mWaveSin = inPresetWaveSin;
        this.mWaveSpeed = inWaveSpeed;
        this.mWaveSizeX = inWaveSizeX;
        this.mWaveSizeY = inWaveSizeY;
    }

    /// <summary>
    /// カードの反転を開始する
    /// </summary>
    public void OrderTurn(float inAddRot)
    {

        this.mTurnAddRot = inAddRot;
        this.isExecTurn = true;
        this.mTurnRot = 0f;

        this.mTurnAimIsFace = true;
    }

    /// <summary>
    /// 集積する任意のベクトル（ごちゃまぜ）を設定する
    /// </summary>
    /// <param name="inSlideVec">スライドするベクトル</param>
    /// <param name="inTime">時間</param>
    public void setUpGather(Vector2 inSlideVec, float inTime)
    {
        mSlideVec = inSlideVec;
        mInOutTime = inTime;
        mCountTime = 0.0f;
    }

    /// <summary>
    /// 集積済みかどうかを設定する
    /// </summary>
    /// <param name="isGathered">ごちゃまぜ状態かどうか</param>
    public void setIsGathered(bool isGathered)
    {
        this.isGathered = isGathered;

        // Marking the card as not gathered puts it back at the full slide offset, which is the
        // start pose for gatherUpdate.
        if (!isGathered)
        {
            changeUseOffset(mSlideVec);
        }
    }

    /// <summary>
    /// 拡散済みかどうかを設定する
    /// </summary>
    /// <param name="isDeffuse">拡散済みかどうか</param>
    public void setIsDeffused(bool isDeffuse)
    {
        this.isDeffuse = isDeffuse;
    }

    /// <summary>
    /// 拡散するには、このに集積する任意のベクトル
    /// </summary>
    /// <param name="inSlideVec">スライドするベクトル</param>
    /// <param name="inTime">時間</param>
    public void setupDeffude(Vector2 inSlideVec, float inTime)
    {      
        mSlideVec = inSlideVec;
        mInOutTime = inTime;
        mCountTime = 0;
    }
         

    /// <summary>
    /// Cardの位置の更新
    /// </summary>
    private void UpdateLocation()
    {
        // mCurrentPosition is relative to the draw center, and sprites are positioned in screen
        // space at each layer's own depth. The added sprite follows only while isSyncAddSprite is
        // true.
        Vector2 center = SpecialBattleDraw.GetOffsetCenter();
        Vector3 position = new Vector3(center.x + mCurrentPosition.x, center.y + mCurrentPosition.y, 0f);

        this.mMainCard.transform.position = CalcCamera.ScreenToGlobal(position, mMainCardZPosition);
        this.mEffectCard.transform.position = CalcCamera.ScreenToGlobal(position, mEffectCardZPosition);

        if (this.hasAddCard && isSyncAddSprite)
        {
            this.mAddedCard.transform.position = CalcCamera.ScreenToGlobal(position, mAddedCardZPosition);
        }


        if(this.mShadowCard != null)
        {
            // The shadow is offset in screen space by the diff values, and it uses its own Z depth
            // instead of the main depth.
            this.mShadowCard.transform.position = CalcCamera.ScreenToGlobal(new Vector2(center.x + mCurrentPosition.x + mShadowDiffX, center.y + mCurrentPosition.y + mShadowDiffY), mShadowOffsetZ);
        }
    }

    /// <summary>
    /// 反転の目標の面
    /// </summary>
    private bool mTurnAimIsFace = true;

    public bool turnUpdate()
    {
        if (this.isExecTurn)
        {
            // The flip ends at the first face change where the new face matches the target. For
            // example, a target of face (true) means it stops once isBack becomes false. If the
            // card already shows the target face, a full half turn still runs before it stops.
            if(this.rotUpdate(this.mTurnAddRot))
            {
                //面が切り替わったときに目標の面であれば反転を終了する
                if (this.isBack != this.mTurnAimIsFace)
                {
                    this.isExecTurn = false;
                }
            }
        }

        // Whenever no flip is running, the card is snapped flat each call. A caller that uses
        // rotUpdate directly would therefore have its angle reset by a later turnUpdate.
        if (!isExecTurn)
        {
            setEulerAngles(0);
            mRot = 0;
        }

        return isExecTurn;
    }



    /// <summary>
    ///  ロータリー式Card
    ///  return は角度の符号が変わったかどうかを返す
    /// </summary>
    /// <returns><c>true</c>, if update was rotded, <c>false</c> otherwise.</returns>
    /// <param name="inAddTurn">Turn回転角度加算値</param>
    public bool rotUpdate(float inAddTurn)
    {
        bool isTurn = false;

        // inAddTurn is scaled by 60 * deltaTime, so the step per frame is the same at any frame
        // rate. turnUpdate passes its step unscaled, so a turn step is scaled once. For example,
        // inAddTurn 3 at 60 fps gives 3 * 60 * (1/60) = 3 degrees.
        float tempAddTurn = inAddTurn * 60f * Time.deltaTime;

        // The step is capped just under 90 so that one frame can never carry mRot across the 90
        // degree wrap twice. Without the cap the flip of isBack could be skipped.
        if(tempAddTurn > 90f)
        {
            tempAddTurn = 89.9f;
        }

        float newRot = mRot + tempAddTurn;


        // The product is negative only when the old and new angles have opposite signs, which
        // happens right after the wrap below moves mRot from near +90 to near -90. This sign
        // change is what rotUpdate reports as a turn.
        if(mRot * newRot < 0)
        {
            isTurn = true;
        }

        mRot = newRot;

        //90度を超えたら180度戻して表裏を切り替える
        if (this.mRot >= 90f )
        {
            mRot -= 180f;
            this.isBack = !isBack;
        }

        //角度を設定します
        setEulerAngles(mRot);

        // changeCardState runs every step, not only on a flip. Subclasses must therefore treat it
        // as cheap and idempotent.
        changeCardState();
		
		return isTurn;
    }

    /// <summary>
    /// Cardが回転しました
    /// </summary>
    public bool rotUpdate()
    {
        return rotUpdate(this.mAddTurn);

    }

    /// <summary>
    /// 集積をゆっくりと動作する任意
    /// </summary>
    private bool isGathered = false;
    /// <summary>
    /// 拡散集積に自由な処理
    /// </summary>
    private bool isDeffuse = false;
    /// <summary>
    /// カウントランタイム
    /// </summary>
    private float mCountTime = 0;

    /// <summary>
    /// 集積するには、ベクトル
    /// </summary>
    private Vector2 mSlideVec = Vector2.zero;
    /// <summary>
    /// 移動にかける時間
    /// </summary>
    private float mInOutTime = 1f;

    /// <summary>
    /// Cardの集積の更新
    /// </summary>
    /// <returns><c>true</c>, if was gathered, <c>false</c> otherwise.</returns>
    public bool gatherUpdate()
    {
        if (!isGathered)
        {
            mCountTime += Time.deltaTime;

            Vector2 updataVec = Vector2.zero;

            //ランタイム計算
            if (mCountTime >= mInOutTime)
            {
                isGathered = true;

                mCountTime = 0;
                changeUseOffset(Vector2.zero);
                return false;
            }

            // This is an ease-out over mInOutTime. The offset is slideVec * (1 - sin(t/T * 90°)),
            // going from the full vector down to zero. For example, at t/T = 0.5 the offset is
            // about 0.29 of the vector.
            float percent = mCountTime / mInOutTime;

            percent *= 90f;

            percent = Mathf.Sin(percent * Mathf.Deg2Rad);

            percent = 1f - percent;

            updataVec = mSlideVec;

            //更新ベクター速度の計算
            updataVec *= percent;

            //座標の更新
            changeUseOffset(updataVec);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Cardを拡散Setしてください
    /// </summary>
    /// <returns><c>true</c>, if update was deffused, <c>false</c> otherwise.</returns>
    public bool deffuseUpdate()
    {
        if (!isDeffuse)
        {
            mCountTime += Time.deltaTime;

            Vector2 updataVec = Vector2.zero;

            if (mCountTime >= mInOutTime)
            {
                isDeffuse = true;

                mCountTime = 0;

                return false;
            }

            // This is the mirror of gathering. The offset grows as sin(t/T * 90°) from zero toward
            // slideVec. On the final frame nothing is moved, so the card is left at the last eased
            // offset, just short of the full vector.
            float percent = mCountTime / mInOutTime;

            percent *= 90f;

            percent = Mathf.Sin(percent * Mathf.Deg2Rad);

            updataVec = mSlideVec;

            updataVec *= percent;

            changeUseOffset(updataVec);

            return true;
        }

        return false;


    }

    /// <summary>
    /// floatingCardの手続きを行います。
    /// </summary>
    public void floatingUpdate()
    {
        this.changeUseOffset(getFloatingOffset());
    }


    /// <summary>
    /// 浮遊オフセットを取得
    /// </summary>
    /// <returns>The floating offset.</returns>
	protected Vector2 getFloatingOffset()
    {

        Vector2 offsetVector = Vector2.zero;

        // The phase advances in degrees, scaled for frame rate. Y uses double the phase, so the
        // bob traces a figure-eight: one left-right swing per two up-down swings.
        this.mWaveSin += mWaveSpeed * 60f * Time.deltaTime;

        //値が大きくなりすぎないように戻す
        if (mWaveSin >= 360f)
        {
            mWaveSin -= 360f;
        }

        offsetVector.x = Mathf.Sin(mWaveSin * Mathf.Deg2Rad) * mWaveSizeX;
        offsetVector.y = Mathf.Sin(mWaveSin * 2f * Mathf.Deg2Rad) * mWaveSizeY;
        return offsetVector;

    }

    /// <summary>
    /// 渡された指定位置にカードがあるか
    /// </summary>
    /// <returns><c>true</c>, if the card is at the position; <c>false</c> otherwise.</returns>
    /// <param name="touch_pos">指定位置</param>
    public bool IsExist(Vector2 touch_pos)
    {
        Vector2 pos = Vector2.zero;

        pos = this.mCurrentPosition;
        pos += SpecialBattleDraw.GetOffsetCenter();

        float halfCardWidth = mCardWidth / 2f;

        float halfCardHeight = mCardHeight / 2f;

        // Edges are inclusive. The box uses the scaled width and height but ignores roll and flip
        // angle.
        if (pos.x - halfCardWidth <= touch_pos.x &&
            pos.x + halfCardWidth >= touch_pos.x &&
            pos.y - halfCardHeight <= touch_pos.y &&
            pos.y + halfCardHeight >= touch_pos.y)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Unlike IsExist, this does not add the draw center, so screenPos must already be relative to
    /// that center.
    /// </summary>
    public bool IsExistForScreenPos(Vector2 screenPos)
    {
        Vector2 pos = Vector2.zero;

        pos = this.mCurrentPosition;

        float halfCardWidth = mCardWidth / 2f;

        float halfCardHeight = mCardHeight / 2f;

        if (pos.x - halfCardWidth <= screenPos.x &&
            pos.x + halfCardWidth >= screenPos.x &&
            pos.y - halfCardHeight <= screenPos.y &&
            pos.y + halfCardHeight >= screenPos.y)
        {
            return true;
        }
        return false;

    }

    /// <summary>
    /// Xの位置を取得
    /// </summary>
    /// <returns>The x.</returns>
    public float getWaitX()
    {
        return this.mWaitePosition.x;
    }

    /// <summary>
    /// Yの位置を取得
    /// </summary>
    /// <returns>The y.</returns>
    public float getWaitY()
    {
        return this.mWaitePosition.y;
    }

    /// <summary>
    /// Waitを取得できるように
    /// </summary>
    /// <returns>The wait position.</returns>
    public Vector2 WaitPosition
    {
        get
        {
            return this.mWaitePosition;
        }
    }

    /// <summary>
    /// Cardがゲーム画面の外に出ているか
    /// </summary>
    /// <value><c>true</c> if out of range; otherwise, <c>false</c>.</value>
    public bool IsOutOfCardGameDisplay
    {
        get
        {
            float currentPosX = this.mCurrentPosition.x;
            float currentPosY = this.mCurrentPosition.y;

            float left = SpecialBattleDraw.GetCardGameLeft;
            float right = SpecialBattleDraw.GetCardGameRight;
            float down = SpecialBattleDraw.GetCardGameDown;
            float up = SpecialBattleDraw.GetCardGameUP;

            bool judge = false;
            //左の壁タッチ
            if (currentPosX + mCardWidth / 2f < left)
            {
                judge = true;
            }

            //右の壁タッチ
            if (currentPosX - mCardWidth / 2f > right)
            {
                judge = true;
            }

            //底壁タッチ
            if (currentPosY + mCardHeight / 2f < down)
            {
                judge = true;
            }

            //トップウォールタッチ
            if (currentPosY - mCardHeight / 2f > up)
            {
                judge = true;
            }

            return judge;
        }

    }

    /// <summary>
    /// ゲーム画面のカードの高さオフセット
    /// </summary>
    public float OffsetZ
    {
        set
        {
            mMainCardZPosition = value;
            // Keeping the effect layer 0.01 nearer than the main layer keeps it drawn above the
            // card. Only Z is changed here, so the shadow and added sprite keep their old depth.
            mEffectCardZPosition = value - 0.01f;
            this.mMainCard.transform.position = new Vector3(this.mMainCard.transform.position.x, this.mMainCard.transform.position.y, mMainCardZPosition);
            this.mEffectCard.transform.position = new Vector3(this.mEffectCard.transform.position.x, this.mEffectCard.transform.position.y, mEffectCardZPosition);
        }

        get
        {
            return mMainCardZPosition;
        }
    }

    /// <summary>
    /// Whetherカードの表面の背面（あなたが設定された場合は、裏面に、反映されます）
    /// </summary>
    /// <value><c>true</c> if back; otherwise, <c>false</c>.</value>
    public bool IsBack
    {
        get
        {
            return this.isBack;
        }

        set
        {
            //表裏が変更された場合は再設定
            if (this.isBack != value)
            {
                this.isBack = value;
                this.changeCardState();
            }
        }
    }

    /// <summary>
    /// 現在のポジションの状態を取得するメソッド
    /// </summary>
    /// <value>The current position.</value>
    public Vector2 CurrentPosition
    {
        get
        {
            return this.mCurrentPosition;
        }
    }

    /// <summary>
    /// スプライトUnity状態で取得Allows
    /// </summary>
    /// <returns>The sprite unity position.</returns>
    public Vector3 getSpriteUnityPosition()
    {
        return this.mMainCard.transform.position;
    }

    /// <summary>
    /// 回転角度をカード設定
    /// </summary>
    protected void SetEularAngles(Vector3 vec)
    {
        if (this.mMainCard != null)
        {
            this.mMainCard.transform.eulerAngles = vec;
        }

        if (this.mEffectCard != null)
        {
            this.mEffectCard.transform.eulerAngles = vec;
        }

        if (this.mAddedCard != null)
        {
            this.mAddedCard.transform.eulerAngles = vec;
        }
    }

    /// <summary>
    /// 時計回りに回転するか
    /// </summary>
    private bool isRotateClockWise = true;

    /// <summary>
    /// 角度をターン設定
    /// </summary>
    /// <param name="inRot"></param>
    public void setRotAngle(float inRot)
    {
        // A negative turn speed is split into a magnitude and a direction flag. For example, -4
        // gives mAddTurn 4 with counter-clockwise rotation.
        if(inRot < 0)
        {
            isRotateClockWise = false;
            inRot = -inRot;
        }
        else
        {
            isRotateClockWise = true;
        }
        this.mAddTurn = inRot;
    }
}
