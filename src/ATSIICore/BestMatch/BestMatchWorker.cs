/*
 * Fits one coefficient by a damped Gauss–Newton least-squares search that drives the weighted
 * output of core.f toward zero. NonLinearLeastSqrFit evaluates core.f at the current coefficient
 * and gets the slope from the forward difference in df. It builds and solves the normal equations
 * with MaTxMa, MtxV and GaussEl. It then shortens the step so the coefficient stays in its range,
 * and halves it while the squared residual grows. All intermediate vectors sit in the instance's
 * one-element scratch arrays, so each call overwrites them and two fits sharing one worker at once
 * would mix their data.
 */
using System;

namespace ATSIICore.BestMatch
{
	/// <summary>
	/// Summary description for BestMatchWorker.
	/// </summary>
	internal class BestMatchWorker
	{
		/// <summary>
		/// Scratch vectors reused by df, the matrix helpers and the fit; each holds one element,
		/// matching the single coefficient and single output the fit sets up.
		/// </summary>
		double[] pXplus;
		double[] pYplus;
		double[] pXalt;
		double[] pYalt;
		double[] pDYdXj;
		/// <summary>
		/// Weighted Jacobian, row-major, with one row per output and uBitesCount columns, one per
		/// active coefficient.
		/// </summary>
		double[] pA;
		double[] pDYdXjSumX;
		/// <summary>
		/// Normal matrix A^T·A from MaTxMa; GaussEl overwrites it while eliminating.
		/// </summary>
		double[] pN;
		/// <summary>
		/// Weighted residual w·(target − y) at the old coefficients; pDYaltT holds A^T times it,
		/// the right-hand side that GaussEl also alters.
		/// </summary>
		double[] pDYalt;
		double[] pDYaltT;
		double[] pDeltaX;
		/// <summary>
		/// Row-start offsets into pN and right-hand-side indices, used by GaussEl to pivot without
		/// moving data.
		/// </summary>
		int[] pT1;
		int[] pT2;
		double[] pYneu;
		double[] pDYneu;
		double[] pDeltaY;
		
		public BestMatchWorker() 
		{
			pXplus = new double[]{0};
			pYplus = new double[]{0};
			pXalt = new double[]{0};
			pYalt = new double[]{0};
			pDYdXj = new double[]{0};
			pA = new double[]{0};
			pDYdXjSumX = new double[]{0};
			pN = new double[]{0};
			pDYalt = new double[]{0};
			pDYaltT = new double[]{0};
			pDeltaX = new double[]{0};
			pT1 = new int[]{0};
			pT2 = new int[]{0};
			pYneu = new double[]{0};
			pDYneu = new double[]{0};
			pDeltaY = new double[]{0};
		}
		
		private static double SumV(double[] vx, double N)
		{
			double	sum = 0.0;
			for (int i=0;i<N;i++)
				sum += vx[i];

			return sum;
		}
		
		private static void CopyVector(double[] vA, double[] vB, int n)
		{
			for (int i=0;i<n;i++)
				vA[i] = vB[i];
		}
		
		private static void VSubV(double[] vx, double[] vy, double[] vz, int N)
		{
			for (int i=0;i<N;i++)
				vx[i] = vy[i] - vz[i];
		}
		
		private static void KxV(double[] vx, double k, int N)
		{
			for (int i=0;i<N;i++)
				vx[i] *= k;
		}

		private static void VxV(double[] vx, double[] vy, int N)
		{
			for (int i=0;i<N;i++)
				vx[i] *= vy[i];
		}
		
		/// <summary>
		/// Computes vy = A^T·vx for an rA×cA row-major matrix by summing down each column j.
		/// Example: rA=cA=2 and mA={a,b,c,d} give vy[0]=a·vx[0]+c·vx[1].
		/// </summary>
		private static void MtxV(double[] vy, double[] mA, double[] vx, int rA, int cA)
		{
			for (int j=0;j<cA;j++)
			{
				int		ib = 0;
				int		ija = j;
				double	sum = 0.0;
				for (int i=0;i<rA;i++)
				{
					sum += mA[ija] * vx[ib++];
					// Stepping by cA moves to the same column in the next row.
					ija += cA;
				}
				vy[j] = sum;
			}
		}
		
		/// <summary>
		/// Estimates column j of the Jacobian by a forward difference: it perturbs only X[j],
		/// evaluates core.f and stores (f(X+dX)−Y)/dX in dYdXj. Y must already hold f(X), and
		/// pXplus and pYplus are overwritten.
		/// </summary>
		private void df(double[] X, int DimX, double[] Y, int DimY, double axDiffFactor, double[] dXmin, int j, double[] dYdXj, IBestMatchCore core)
		{
			CopyVector(pXplus,X,DimX);
			double dX = axDiffFactor * Math.Abs(X[j]);
			// The step is a fraction of |X[j]| with a floor. With factor 0.01 and the fit's floor
			// of 0.001, X[j]=2 gives dX=0.02, while X[j]=0.05 gives 0.0005, which is raised to
			// 0.001. The floor also keeps dX non-zero when X[j] is 0.
			if (dX < dXmin[j]) dX = dXmin[j];
			pXplus[j] = pXplus[j] + dX;
			core.f(pXplus,pYplus,DimY);
			VSubV(dYdXj,pYplus,Y,DimY);
			KxV(dYdXj,1.0/dX,DimY);
		}
		
		private static void InitV(double[] vx, double k, int N)
		{
			for (int i=0;i<N;i++)
				vx[i] = k;
		}
		
		/// <summary>
		/// Builds the cA×cA product A^T·A of an rA×cA row-major matrix. rN walks the result in row
		/// order (i·cA+j) while cN walks the transposed position (j·cA+i), so each sum is computed
		/// once for i≤j and written to both halves of the symmetric result.
		/// </summary>
		private static void MaTxMa(double[] mA, int rA, int cA, double[] mAtA)
		{
			int rN=0,cN=0;
			int Nja=0, Nai=0;

			for (int i=0; i<cA; i++)
			{
				cN = i;
				for (int j=0; j<cA; j++)
				{
					Nja = i;
					Nai = j;
					if (i <= j)
					{
						double SUM = 0.0;
						for (int k=0; k<rA; k++)
						{
							SUM += mA[Nja] * mA[Nai];
							Nja += cA;
							Nai += cA;
						}
						mAtA[rN] = SUM;
						if (i != j) mAtA[cN] = SUM;
					}
					rN++;
					cN += cA;
				}
			}
		}
		
		private static double DotProd(double[] vx, double[] vy, int N)
		{
			double result = 0.0;
			for (int i=0;i<N;i++)
				result += vx[i] * vy[i];
			return result;
		}
		
		/// <summary>
		/// Solves mA·vx = vy for an n×n row-major system by Gaussian elimination with partial
		/// pivoting; it returns true when a pivot is exactly zero and false on success. Row swaps
		/// are done on t1 (row-start offsets) and t2 (right-hand-side indices), so mA and vy are
		/// modified in place but never reordered; on error vx is left unchanged.
		/// </summary>
		private static bool GaussEl(double[] vy, double[] mA, double[] vx, int n, int[] t1, int[] t2)
		{
			bool Error = false;
			
			int IJChkChk = 0;
			for (int i=0;i<n;i++) 
			{
				t1[i] = IJChkChk;
				IJChkChk += n;
				t2[i] = i;
			}
			
			for (int i=0;i<n;i++) 
			{
				int IMax = i;
				for (int j=i+1;j<n;j++) 
				{
					// Picks the row with the largest absolute entry in column i among the rows not
					// yet used as pivots.
					if (Math.Abs(mA[t1[j]+i]) > Math.Abs(mA[t1[IMax]+i])) IMax = j;
				}
				
				// A zero here means every remaining entry in column i is zero, so the system is
				// singular.
				if (mA[t1[IMax]+i] == 0.0) 
				{
					Error = true;
					return Error;
				}

				int T = t1[i];
				t1[i] = t1[IMax];
				t1[IMax] = T;
				T = t2[i];
				t2[i] = t2[IMax];
				t2[IMax] = T;

				for (int j=i+1;j<n;j++) 
				{
					double E = -mA[t1[j]+i] / mA[t1[i]+i];
					// Column i below the pivot is not cleared because later steps never read it.
					for (int k=i+1;k<n;k++) 
					{
						mA[t1[j]+k] += E * mA[t1[i]+k];
					}
					// The right-hand side follows the same row permutation through t2.
					vy[t2[j]] += E * vy[t2[i]];
				}
			}
			
			// Back substitution; columns are never swapped, so vx[i] is unknown i directly.
			for (int i= n-1;i>=0;i--) 
			{
				double SUM = vy[t2[i]];
				for (int k=i+1;k<n;k++) 
				{
					SUM -= vx[k] * mA[t1[i]+k];
				}
				vx[i] = SUM / mA[t1[i]+i];
			}

			return Error;
		}

		/// <summary>
		/// Adjusts Xneu[0] in place so that core.f's weighted output approaches the target, and
		/// puts the final weighted squared residual in rxDeltaYneuYzielQuadr. Returns false when
		/// GaussEl finds a singular system or when a frozen coefficient ends at zero; otherwise it
		/// returns true, including when the iteration cap is reached.
		/// </summary>
		public bool NonLinearLeastSqrFit(IBestMatchCore core, double[] Xneu, ref double rxDeltaYneuYzielQuadr)
		{
			// The target is 0, so the fit seeks the coefficient where core.f's weighted output is
			// zero.
			double[] yzield = {0}; //target values
			int NumOfY = 1; //size of yzield
			double[] Speccoeffs = {1.0}; //weights
			int DimX = 1; //size of Xneu
			bool[] WhichCoeffsToUse = {true}; //every element of Xneu can only be changed if true (no change possible if false)
			double[] MinX = {0.1}; //minimum values of the elements of Xneu (no change below)
			double[] MaxX = {10.0}; //maximum values of the elements of Xneu (no change above)
			double MinDYdXj = -1.0; //DYdXj-values smaller than MinDYdXj are treated equal MinDYdXj
			double MaxDYdXj = -1.0; //DYdXj-values bigger than MaxDYdXj are treated equal MaxDYdXj
			double dXmaxdXfactor = 0.01; //factor to calculate the difference between alternative and new value of Xneu
			double[] dXaxmindX = {0.001}; //minimum value of the diff between alternative and new value of Xneu
			rxDeltaYneuYzielQuadr = 0.0; //output value
			int MaxItIntern = 15; // Maximum of iterations
			double LimitX = -1.0; 
			// Convergence threshold on the weighted squared change in y and on the squared
			// residual; LimitX is only read when bDefEndCond is true.
			double LimitY = 0.0004;
			bool bDefEndCond = false;
			bool bWarningsShow = true;
			int uIWarningHoldings = -1;
			int jj,ii;
			bool Error;
			// Zaehler
			int jz;
			// neue werte in die Matrix schreiben
			int xx;
			bool boolAbbruch = false;
			bool bWasSetZero = false;
			bool bLimitVarYdxJ = (MinDYdXj != -1.0);
			bool bLimitVarYdxJUpper = (MaxDYdXj != -1.0);
			// The start value is clamped into [0.1, 10] before the first evaluation; for example,
			// 0.02 becomes 0.1.
			if (Xneu[0] < MinX[0])
			{
				Xneu[0] = MinX[0];
			}
			if (Xneu[0] > MaxX[0])
			{
				Xneu[0] = MaxX[0];
			}

			double lastX = SumV(Xneu,DimX);
    
			int uBitesCount = 0;
			for (int i=0;i<DimX;i++) 
				if(WhichCoeffsToUse[i]) uBitesCount++;  // how many active variables?
			
			bool bOneVarLimitedInXb4 = (bLimitVarYdxJ || bLimitVarYdxJUpper); // are there variable limitations
			bool bsinglevar = false;
			int singlevar = -1;

			// When the lower and upper sum limits are equal, the first active coefficient becomes
			// singlevar for the single-variable branches.
			if (bOneVarLimitedInXb4 && (MinDYdXj == MaxDYdXj)) 
			{
				for (int i=0;i<DimX;i++) 
				{
					if (WhichCoeffsToUse[i]) 
					{
						singlevar = i;
						bsinglevar = true;
						break;
					}	
				}
			}
    
			int lastVarCnt = -1;
			int aktIt = 0;

			do
			{
				// aktIt is compared before it is incremented, so passes with aktIt 0 to 15 run and
				// the 17th entry returns true, giving at most 16 full iterations.
				if (aktIt++ > MaxItIntern) //what times around?
				{
					return true;
				}
				// pXalt and pYalt hold this iteration's starting point; every later step and the
				// residual comparison are relative to them.
				CopyVector(pXalt,Xneu,DimX);  //the new Xneu becomes the old one
				core.f(pXalt,pYalt,NumOfY);
				jz = 0;  // cnt changing variables
				if (!bsinglevar)
				{
					for (jj=0;jj<DimX;jj++) 
					{
						if (WhichCoeffsToUse[jj]) 
						{
							// Each active coefficient fills one column of pA; xx starts at its
							// column index and steps by uBitesCount per output row.
							df(pXalt,DimX,pYalt,NumOfY,dXmaxdXfactor,dXaxmindX,jj,pDYdXj,core);
							xx = jz;
							for (ii=0;ii<NumOfY;ii++)
							{
								pA[xx] = Speccoeffs[ii] * pDYdXj[ii];
								xx += uBitesCount;
							}
							jz++;
						}
					}
				}
				else 
				{
					df(pXalt,DimX,pYalt,NumOfY,dXmaxdXfactor,dXaxmindX,singlevar,pDYdXjSumX,core);
					WhichCoeffsToUse[singlevar] = false;	// take out of calc.
					uBitesCount--;					// one who was not set in the set.
    
					for (jj=0;jj<DimX;jj++) 
					{
						if (WhichCoeffsToUse[jj]) 
						{
							df(pXalt,DimX,pYalt,NumOfY,dXmaxdXfactor,dXaxmindX,jj,pDYdXj,core);
							xx = jz;
							for (ii=0;ii<NumOfY;ii++)
							{
								pA[xx] = Speccoeffs[ii] * (pDYdXj[ii]-pDYdXjSumX[ii]);
								xx += uBitesCount;
							}
							jz++;
						}
					}
				}
				// Gauss–Newton step that solves (A^T·A)·Δx = A^T·w·(target − y). With one
				// coefficient and weight 1 this is Δx = −y/slope; for y=4 and slope 2, Δx=−2.
				MaTxMa(pA, NumOfY, uBitesCount, pN);  // A transposed times A
				VSubV(pDYalt,yzield,pYalt,NumOfY);
				VxV(pDYalt,Speccoeffs,NumOfY);
				MtxV(pDYaltT,pA,pDYalt,NumOfY,uBitesCount);
				Error = false;
				// If pN[0] is zero, the solve is skipped and pDeltaX keeps the values it already
				// held.
				if (pN[0] != 0.0)
				{
					Error = GaussEl(pDYaltT,pN,pDeltaX,uBitesCount,pT1,pT2);
				}
				if (Error) //mathematical error
				{
					return false;
				}
    
				if (bsinglevar) 
				{
					double Sum1 = -SumV(pDeltaX,uBitesCount);
					for (jj=uBitesCount-1;jj>=0;jj--) 
					{
						pDeltaX[jj+1] = pDeltaX[jj];
					}
					pDeltaX[0] = Sum1;
					WhichCoeffsToUse[singlevar] = true;	// back to calc.
					uBitesCount++;				// one who was not set in the set
				}
				double r = 1.0;
				int q = -1;
				jz = 0;
				// If the full step leaves [MinX, MaxX], Bb is the fraction of the step that lands
				// exactly on the bound. Example: old 0.5 and Δx=−1 give −0.5, below 0.1, so
				// Bb=(0.1−0.5)/(−1)=0.4 and r becomes 0.4.
				if (WhichCoeffsToUse[0]) 
				{
					Xneu[0] = pDeltaX[0] + pXalt[0];
					if (Xneu[0] < MinX[0] || Xneu[0] > MaxX[0]) 
					{
						double Bb;
						if (Xneu[0] < MinX[0]) 
						{
							Bb = ((MinX[0] - pXalt[0])/pDeltaX[0]);
						}
						else 
						{
							Bb = ((MaxX[0] - pXalt[0])/pDeltaX[0]);
						}
						if (Bb <= r) 
						{
							r = Bb;
							q = 0;
						}
						// A fraction under 1e-6 means the coefficient already sits on the bound,
						// so it is removed from the active set.
						if (Bb < 1e-6f) 
						{
							WhichCoeffsToUse[0] = false;
							uBitesCount--;
						}
					}
					jz++;
				}
				bool bReduceKCoeffYLimit = false;
				if (bOneVarLimitedInXb4 && bsinglevar == false) //variable limitations
				{
            
					// Sum limits shrink r the same way when the new sum of coefficients falls
					// outside them.
					lastX = SumV(Xneu,DimX);
					// add lowest limit
					if (bLimitVarYdxJ)  
					{
						if (lastX < MinDYdXj) 
						{
							// is there still a limit underwent? 
							double d = ( ( MinDYdXj - SumV(pXalt,DimX) ) /SumV(pDeltaX,uBitesCount) );
                
							// is limit there ?
							if (d < r) 
							{
								r = d;
								bReduceKCoeffYLimit = true;
							}
						}
					}
					//	add upper limit
					if (bLimitVarYdxJUpper)  
					{
						if (lastX > MaxDYdXj) 
						{
							//	is there still a limit underwent? 
							double d = (( MaxDYdXj - SumV(pXalt,DimX) ) / SumV(pDeltaX,uBitesCount));
                
							//	is limit there ?
							if (d < r) 
							{
								r = d;
								bReduceKCoeffYLimit = true;
							}
						}
					}
				}
			
				bool ifDecr = false;
				// A step shortened to under 1e-6 is dropped and the old coefficient restored.
				// Otherwise the step is scaled by r and the coefficient recomputed, and values
				// within 1e-6 of zero are snapped to 0.
				if (r < 1.0) // interpolating necessary??
				{
					ifDecr = true;
					if (r < 1e-6f) // limit factor <= 0 ?
					{		
						r = 0.0f;
						InitV(pDeltaX,0.0,DimX);	
						CopyVector(Xneu,pXalt,DimX);// old value
					} 
					else 
					{
						KxV(pDeltaX,r,uBitesCount); // delta x *= limit factor
						jz=0;
						if (WhichCoeffsToUse[0]) 
						{
							Xneu[0] = pDeltaX[0] + pXalt[0];
							if (Xneu[0] < 1e-6f && Xneu[0] > -1e-6f) Xneu[0] = 0;					
						}
					}
				}
    
				// Squared weighted residual at the old coefficient; a new value counts as no worse
				// only if its residual does not exceed this.
				double DotR = DotProd(pDYalt,pDYalt,NumOfY);		// error value result for old Xneu
				int T = 0;										// cnt for limitations at the target values y
				bool bYoverLimit = false;
				bool bDeltaYExceedsActualDelta = false;

				do
				{
					bDeltaYExceedsActualDelta = false;
					// After a worse result the step is halved and the coefficient recomputed. A
					// step already at zero, or an inactive coefficient, sets
					// bDeltaYExceedsActualDelta so the loop ends after this evaluation.
					if (bYoverLimit == true) // last maximum iteration of the inner loop ?
					{	
						T++;
						jz = 0;
						bool bVarXIsZero = true;
						if (WhichCoeffsToUse[0]) 
						{
							if (pDeltaX[0] != 0) 	// not ready dividing
							{
								bVarXIsZero = false;
							}
							pDeltaX[0] /= 2.0;
							Xneu[0] = pDeltaX[0] + pXalt[0];
						}
						if (bVarXIsZero) 
						{
							bDeltaYExceedsActualDelta = true;
						}
						ifDecr = false;
					}
					core.f(Xneu,pYneu,NumOfY);
					VSubV(pDYneu,pYneu,yzield,NumOfY);
					VxV(pDYneu,Speccoeffs,NumOfY);
					rxDeltaYneuYzielQuadr = DotProd(pDYneu,pDYneu,NumOfY);				
					if (rxDeltaYneuYzielQuadr > DotR) // is it better than before ?
					{
						bYoverLimit = true;
					} 
					else 
					{
						bYoverLimit = false;
					}
					// Convergence is only tested for an unshortened step or once halving has
					// begun, since the first halving clears ifDecr.
					if (ifDecr == false) 
					{
						if (bDefEndCond) 
						{
							boolAbbruch = true;
							jz = 0;
							for (jj=0;jj<DimX;jj++) 
							{
								if (WhichCoeffsToUse[jj]) 
								{
									if ( Math.Abs(pDeltaX[jz]) > LimitX * Math.Abs(pXalt[jj]) && Math.Abs(pDeltaX[jz]) > LimitX) 
									{
										boolAbbruch = false;
										break;
									}
									jz++;
								}
							}
						} 
						else 
						{
							boolAbbruch = false;
							VSubV(pDeltaY,pYneu,pYalt,NumOfY);
							VxV(pDeltaY,Speccoeffs,NumOfY);
							// Stops when the weighted squared change in output or the squared
							// residual drops below LimitY; for example, y going from 0.50 to 0.49
							// gives 0.0001 < 0.0004.
							if (DotProd(pDeltaY,pDeltaY,NumOfY) < LimitY || rxDeltaYneuYzielQuadr < LimitY) 
							{
								boolAbbruch = true;
							}		
						}
					}
					// Stopping on a worse result restores the old coefficient.
					if (boolAbbruch && bYoverLimit) CopyVector(Xneu,pXalt,DimX);	// old value

				} while (!boolAbbruch && bYoverLimit && !bDeltaYExceedsActualDelta);
    
				// abortion criteria check 
    		
				if (ifDecr) 
				{
					// For a step cut by a sum limit, single-variable mode is switched on only the
					// second time in a row or when r is 0.
					if (bReduceKCoeffYLimit) 
					{
						if (bWasSetZero || r == 0.0) 
						{
							for (jj=0;jj<DimX;jj++) 
							{
								if (WhichCoeffsToUse[jj]) 
								{
									singlevar = jj;
									bsinglevar = true;	
									break;
								}
							}
						} 
						else 
							bWasSetZero = true;	// aux. hat constant set		
						lastVarCnt = -1;
					} 
					else 
					{
						// A coefficient that hits its bound in two consecutive iterations, or a
						// step cut to zero, is frozen; when r is 0 the coefficient was already
						// removed in the bound check.
						if ((lastVarCnt == q) || (r == 0.0)) 
						{
							if (r > 0.0) 
							{
								WhichCoeffsToUse[q] = false;
								uBitesCount--;					// one less exists 
							}
							if (bsinglevar) 
							{
								for (jj=0;jj<DimX;jj++) 
								{
									if (WhichCoeffsToUse[jj]) 
									{
										singlevar = jj;
										break;
									}	
								}
							}
							if (bWarningsShow && q != uIWarningHoldings) 
							{
								// With warnings on, a frozen coefficient whose value is exactly
								// zero ends the fit with false.
								if (Xneu.Length > q && Xneu[q] == 0) return false;
							}
						} 
						else 
						{
							lastVarCnt = q;
						}
						bWasSetZero = false;
					}		
					if (!bsinglevar) 
					{
						// The fit stops once no free coefficient is left, or only singlevar in
						// single-variable mode.
						if (uBitesCount <= 0) boolAbbruch = true;
					} 
					else 
					{						
						if (uBitesCount <= 1) boolAbbruch = true;
					}
				} 
				else 
				{
					// A step that was not shortened resets the repeated-bound tracking.
					lastVarCnt = -1;
					bWasSetZero = false;
				}
    
			} while (!boolAbbruch);

			return true;
		}
	}
}
