/*
 * Runs two independent countdowns, one before the race and one at its end, each stepping a whole
 * number down to 0. A caller starts one with its Start method, ticks it every frame with Update or
 * UpdateFinishCountDown, and polls the HasNew method to learn when the whole number changed. Each
 * poll clears the flag, so only the first poll after a change returns true.
 */
using UnityEngine;
public class GameTime
{
    private static CountDown mCountDown = new CountDown();
    private static CountDown mCountDownFinish = new CountDown();

    public static void StartGameBeginCountDown(int countDownTime)
    {
        mCountDown.reset(countDownTime);
    }

    public static void StartGameFinishCountDown(int countDownTime)
    {
        mCountDownFinish.reset(countDownTime);
    }

    public static bool IsGameBeginCountDownFinished()
    {
        return mCountDown.isFinished();
    }
    public static bool IsGameFinishCountDownFinished()
    {
        return mCountDownFinish.isFinished();
    }

    public static bool HasNewGameBeginNumber()
    {
        bool newNumber = mCountDown.hasNewIntNumber;

        //如果有新的整数出现,把标识置为false
        if (newNumber)
        {
            mCountDown.hasNewIntNumber = false;
        }

        return newNumber;
    }


    public static bool HasNewGameFinishNumber()
    {
        bool newNumber = mCountDownFinish.hasNewIntNumber;

        //如果有新的整数出现,把标识置为false
        if (newNumber)
        {
            mCountDownFinish.hasNewIntNumber = false;
        }

        return newNumber;
    }


    public static int GetNewGameBeginNumber()
    {
        return mCountDown.getIntNumber();
    }

    public static int GetNewGameFinishNumber()
    {
        return mCountDownFinish.getIntNumber();
    }


    public static void Update(float deltaTime)
    {
        mCountDown.Update(deltaTime);
    }

    public static void UpdateFinishCountDown(float deltaTime)
    {
        mCountDownFinish.Update(deltaTime);
    }
}
public class CountDown
{
    private int mCountDownTime = 3; //0 开始
    private float mCountDownTimer = 0;
    private bool mFinishGameBeginCountDown = false;
    private bool mHasNewIntNumber = false;

    private int IntNumber = 0;

    public void reset(int countdownTime)
    {
        // Example: reset(3) stores 4, so Update reports 3, 2, 1 and 0, each for one unit of
        // elapsed time, and finishes once 4 has passed.
        mCountDownTime = countdownTime + 1; //去掉开始
        mCountDownTimer = 0;
        // -1 differs from what the first tick computes, so the first Update raises the new-number
        // flag.
        IntNumber = -1;

        mHasNewIntNumber = false;
        mFinishGameBeginCountDown = false;
    }


    public void Update(float deltaTime)
    {


        mCountDownTimer += deltaTime;
        // The cast truncates toward zero, so 3.5 remaining reads as 3.
        int tmpNumber = (int)(mCountDownTime - mCountDownTimer);

        if (tmpNumber != IntNumber)
        {
            IntNumber = tmpNumber;
            mHasNewIntNumber = true;
        }

        if (mCountDownTimer >= mCountDownTime)
        {
            // Clamping holds the timer just past the end, so while each frame's deltaTime stays
            // under 0.9, later ticks keep the number at 0 and raise no new flag.
            mCountDownTimer = mCountDownTime + 0.1f;
            mFinishGameBeginCountDown = true;
        }

    }


    public int getIntNumber()
    {
        return IntNumber;
    }

    public bool hasNewIntNumber
    {
        get { return mHasNewIntNumber; }
        set { mHasNewIntNumber = value; }
    }

    public bool isFinished()
    {
        return mFinishGameBeginCountDown;
    }
}
