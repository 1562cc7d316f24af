// Replaces the Accord.Math package, which the NuGet registry here does not serve.
// Only the members CADemo calls; the decomposition itself is MathNet.Numerics'.
using MathNet.Numerics.LinearAlgebra;

namespace Accord.Math.Decompositions
{
    public class SingularValueDecomposition
    {
        public SingularValueDecomposition(double[,] value)
        {
            var svd = Matrix<double>.Build.DenseOfArray(value).Svd(true);
            LeftSingularVectors = svd.U.ToArray();
            RightSingularVectors = svd.VT.Transpose().ToArray();
            Diagonal = svd.S.ToArray();
        }

        public double[,] LeftSingularVectors { get; private set; }

        public double[,] RightSingularVectors { get; private set; }

        public double[] Diagonal { get; private set; }
    }
}
