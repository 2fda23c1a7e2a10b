/*
 * Solves one fixed 3x3 linear system with Math.NET Numerics and returns the solution vector.
 */
using MathNet.Numerics.LinearAlgebra;

namespace CommonSBX.Utils
{
    static public class mathstuff
    {
        public static double[] LinearSolve()
        {
            double[,] A_ = { { 3, 2, -1 }, { 2, -2, 4 }, { -1, 0.5, -1 } };
            Matrix<double> A = Matrix<double>.Build.DenseOfArray(A_);

            Vector<double> b = Vector<double>.Build.Dense(new double[] { 1, -2, 0 });

            // The system has the unique solution x = 1, y = -2, z = -2. As a check, the first row
            // gives 3·1 + 2·(-2) - (-2) = 1.
            Vector<double> x = A.Solve(b);


            return x.ToArray();


        }
    }
}
