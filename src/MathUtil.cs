using UnityEngine;

public static class MathUtil {
    /// <summary> Raises the given value to the given power, using natural repeated multiplication.
    /// <para> Faster than Mathf.Exp(power * Mathf.Log(val))</para>
    /// </summary> <param name="n"> The value to raise to the given power.</param>
    /// <param name="exp"> The power of which to raise the given value.</param>
    public static float PowNatural(float n, int exp) {
        // An exponent of 1 returns n unchanged, and negatives act as 0, giving 1. PowNatural(3, 4)
        // multiplies three times to reach 81.
        float result = n;
        exp = Mathf.Max(exp, 0);          //No negatives
        //Optimization: Using 2 as the exponent uses only 1 multiplication operation,
        //while using other positive exponents uses pow - 1 multiplication operations.
        if (exp == 0) { result = 1; } else if (exp == 2) { result = n * n; } else if (exp > 2) { for (int pow = 0; pow < exp; pow++) { if (pow > 0) result *= n; } }
        return result;
    }

    /// <summary> Gets the absolute max number of the given arguments. </summary> <param name="nums"> Numbers to compare.</param>
    public static float MaxAbs(params float[] nums) {
        // The winner keeps its sign, e.g. (-5, 3) gives -5. Ties keep the earlier value, and no
        // arguments give 0.
        float max = 0;
        for (int i = 0; i < nums.Length; i++) { if (Mathf.Abs(nums[i]) > Mathf.Abs(max)) { max = nums[i]; } }
        return max;
    }
}
