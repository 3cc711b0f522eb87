/*
 * Draws an acceleration curve and a force curve over time onto a caller-supplied Graphics, with
 * all the drawing done inside the constructor. The constructor derives a plot rectangle from the
 * base point and control size, then calls drawAxes, which sets the shared fields maxAcc, minAcc,
 * maxFrc, minFrc, accRange and frcRange. drawAccel and drawForce read those fields to map sample
 * values to pixels, so they must run after drawAxes. Acceleration is scaled against the black left
 * axis and force against the red right axis, and both curves share one five-interval time axis.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace welnonix
{
	/// <summary>
	/// Charts drawing class
	/// </summary>
	public class drawCharts : IDisposable
	{
		/// <summary>Graphics instance</summary>
		private Graphics g;
		/// <summary>Size</summary>
		private int width, height;
		/// <summary>Axis</summary>
		private float minXAxis, maxXAxis, minYAxis, maxYAxis;
		/// <summary>Base point</summary>
		private float baseX, baseY;
		/// <summary>Maximum and minimum acceleration</summary>
		private int maxAcc, minAcc;
		/// <summary>Maximum and minimum force</summary>
		private int maxFrc, minFrc;
		/// <summary>Acc,force range</summary>
		private int accRange, frcRange;

		/// <summary>Data to be used</summary>
		private callabex520FileData fileData;

		/// <summary>Language</summary>
		private LANGUAGE lang;

		/// <summary>constructor</summary>
		/// <param name="g">Graphics instance</param>
		/// <param name="basePoint">Basepoint</param>
		/// <param name="controlSize">Control size</param>
		/// <param name="fileData">Data</param>
		/// <param name="lang">Language</param>
		public drawCharts(Graphics g, Point basePoint, Size controlSize, callabex520FileData fileData, LANGUAGE lang)
		{
			this.lang = lang;
			this.width = controlSize.Width;
			this.height = controlSize.Height;
			this.baseX = basePoint.X;
			this.baseY = basePoint.Y;
			// Plot area margins are 50 px left, right and bottom and 20 px at the top; e.g. base
			// (0,0) with size 600x400 gives x 50..550 and y 20..350.
			this.minXAxis = basePoint.X + 50F;
			this.maxXAxis = width+this.baseX- 50F;
			this.minYAxis = basePoint.Y + 20F;
			this.maxYAxis = height+this.baseY - 50F;
			this.fileData = fileData;
			this.g = g;

			// drawAxes returns false only when all four bounds are zero; it then draws default
			// scales and both curves are skipped.
			if (drawAxes())
			{
				drawAccel();
				drawForce();
			}
		}


		/// <summary>Draw the axes</summary>
		/// <returns>true: Normal, false: Abnormal(all are zero)</returns>
		private bool drawAxes()
		{
			bool returnValue = true;

			Pen p = new Pen(System.Drawing.Color.Black, 1);
			Font font = new Font("Arial", 10);
			SolidBrush fontbrush = new SolidBrush(Color.Black);

			// The time axis has five equal intervals labelled 0 to 5, with "[s]" after the last
			// label. Minor ticks at a tenth of an interval appear only when that spacing exceeds 2
			// px; e.g. a 500 px axis gives xIncrement 100 and minorStep 10.
			float xIncrement = (maxXAxis-minXAxis) * 0.2F;
			for (int i = 0; i <= 5; i++)
			{
				float x = minXAxis + i * xIncrement;
				float y = this.maxYAxis;
				this.g.DrawLine(p, x, y, x, y + 15);
				this.g.DrawString(i.ToString(), font, fontbrush, x - 4, this.maxYAxis + 17);

				if (i < 5)
				{
					float minorStep = xIncrement * 0.1F;
					if (minorStep > 2)
					{
						for (int j = 1; j < 5; j++)
						{
							float mx = x + j * minorStep;
							y = this.maxYAxis;
							this.g.DrawLine(p, mx, y, mx, y + 5);
						}
					}
					// Medium tick at each interval's midpoint, followed by its own four minor
					// ticks.
					x = minXAxis + i * xIncrement + xIncrement * 0.5F;
					y = maxYAxis;
					this.g.DrawLine(p, x, y, x, y + 10);
					if (minorStep > 2)
					{
						for (int j = 1; j < 5; j++)
						{
							float mx = x + j * minorStep;
							y = this.maxYAxis;
							this.g.DrawLine(p, mx, y, mx, y + 5);
						}
					}
				}
				else
				{
					this.g.DrawString("[s]", font, fontbrush, x + 10, this.maxYAxis + 17);
				}
			}

			if (fileData != null)
			{
				// Acceleration bounds are rounded outward to whole units, and the minimum is
				// capped at 0 so zero is always on the scale; e.g. max 7.2 becomes 8, and min 1.5
				// becomes 0.
				this.maxAcc = (int)Math.Ceiling(fileData.maxAcc.value);
				this.minAcc = Math.Min(0, (int)Math.Floor(fileData.minAcc.value));
				int frcMax = (int)Math.Ceiling(fileData.maxForce.value);
				this.maxFrc = frcMax;
				// Force maximum is raised to the next multiple of ten by counting upward; e.g. 123
				// becomes 130.
				if (frcMax%10 != 0)
				{
					int step;
					for (step = frcMax; step % 10 != 0; step++)
					{
					}
					this.maxFrc = step;
				}
				int frcMin = Math.Min(0, (int)Math.Floor(fileData.minForce.value));
				this.minFrc = frcMin;
				// frcMin is at most 0, and C# % keeps the sign (-23 % 10 is -3), so the loop
				// counts down to -30.
				if (frcMin%10 != 0)
				{
					int step;
					for (step = frcMin; step % 10 != 0; --step)
					{
					}
					this.minFrc = step;
				}
			}

			// Fallback scales of 0..10 and 0..100 also apply when fileData is null, because the
			// bounds then keep their zero defaults.
			if (maxFrc == 0 && minFrc == 0 && maxAcc == 0 && minAcc == 0)
			{
				maxAcc = 10;
				maxFrc = 100;
				returnValue = false;
			}

			this.accRange = this.maxAcc - this.minAcc;
			this.frcRange = this.maxFrc - this.minFrc;
			Pen forceAxisPen = new Pen(Color.Red, 1);
			Pen accAxisPen = new Pen(System.Drawing.Color.Black, 1);

			SolidBrush accFontBrush = new SolidBrush(Color.Black);
			SolidBrush fontBrushRed = new SolidBrush(Color.Red);


			Int64 accR = this.accRange;
			if (accR > 0)
			{
				// One major tick per whole acceleration unit, labelled minAcc+i; for jp the label
				// is multiplied by 10 and the unit is "[%]".
				float yIncrement = (float)((double)(this.maxYAxis - this.minYAxis) / (double)accR);

				for (int i = 0; i <= accR; i++)
				{
					float iFloat = i;
					float y = (float)(this.maxYAxis - ((double)iFloat * (double)yIncrement));
					float x = this.minXAxis;
					this.g.DrawLine(accAxisPen, x, y, x - 15, y);

					this.g.DrawString(((this.minAcc + i) * ((this.lang == LANGUAGE.jp) ? 10 : 1)).ToString("0."), font, accFontBrush, minXAxis - 35, y - 8);

					// The top tick (i == accRange) gets the unit label instead of half and minor
					// ticks above it.
					if (i < accRange)
					{
						float minorStep = yIncrement * 0.1F;
						if (minorStep > 2)
						{
							for (int j = 1; j < 5; j++)
							{
								float my = y - (float)j * minorStep;
								x = this.minXAxis;
								this.g.DrawLine(accAxisPen, x, my, x - 5, my);
							}
						}
						// Half-unit tick between this whole unit and the next.
						y = (float)((double)this.maxYAxis - ((double)iFloat + 0.5) * (double)yIncrement);
						x = this.minXAxis;
						this.g.DrawLine(accAxisPen, x, y, x - 10, y);
						if (minorStep > 2)
						{
							for (int j = 1; j < 5; j++)
							{
								float my = y - (float)j * minorStep;
								x = this.minXAxis;
								this.g.DrawLine(accAxisPen, x, my, x - 5, my);
							}
						}
					}
					else
					{
						string unit;
						if (this.lang == LANGUAGE.jp) unit="[%]"; else unit="[m/s²]";
						this.g.DrawString(unit, font, accFontBrush, this.minXAxis - 20, this.baseY);
					}
				}
			}

			Int64 frcR = frcRange;

			if (frcR > 0)
			{
				float yIncrement = (float)((double)(this.maxYAxis - this.minYAxis) / (double)frcR);
				int i;
				Int64 stepValue;
				// Force tick step depends on the range: 1 up to 100, 5 up to 250, and 10 beyond
				// that.
				if (frcR <= 100)
				{
					stepValue = 1;
				}
				else
				{
					if (frcR <= 250)
					{
						stepValue = 5;
					}
					else
					{
						stepValue = 10;
					}

				}
				i = 0;
				while(i <= frcR)
				{
					// i counts upward from minFrc, and the label shown is minFrc+i. Tick length is
					// 15 px for labelled ticks, 10 px for intermediate ones and 5 px otherwise.
					float y = (float)(this.maxYAxis - ((double)i * (double)yIncrement));
					// i%10 == 0 : Longer than other scale marks before the decimal point
					bool dispFlag = false;
					int x1;
					if (stepValue == 1)
					{
						// i - (i/10*10) equals i % 10 for non-negative i; with step 1, every 10th
						// tick is labelled and every 5th gets the 10 px length.
						if (i - (i / 10 * 10) == 0)
						{
							x1 = 15;
							dispFlag = true;
						}
						else
						{
							if (i - (i / 5 * 5) != 0)
							{
								x1 = 5;
							}
							else
							{
								x1 = 10;
							}
						}
					}
					else
					{
						if (stepValue == 5)
						{
							// With step 5, labels fall every 100 and 10 px ticks every 10.
							if (i - (i / 100 * 100) == 0)
							{
								x1 = 15;
								dispFlag = true;
							}
							else
							{ 
								if (i - (i / 10 * 10) != 0)
								{
									x1 = 5;
								}
								else
								{
									x1 = 10;
								}
							}
						}
						else
						{
							// With step 10, labels fall every 100 and 10 px ticks every 50.
							if (i - (i / 100 * 100) == 0)
							{
								x1 = 15;
								dispFlag = true;
							}
							else
							{
								if (i - (i / 50 * 50) != 0)
								{
									x1 = 5;
								}
								else
								{
									x1 = 10;
								}
							}
						}
					}

					float x2 = maxXAxis;
					this.g.DrawLine(forceAxisPen, x2, y, x2 + x1, y);

					if (dispFlag == true)
					{
						this.g.DrawString((this.minFrc + i).ToString(), font, fontBrushRed, maxXAxis + 17, y - 8);
					}

					i += (int)stepValue;
				}

				this.g.DrawString("[N]", font, fontBrushRed, maxXAxis, this.baseY);
			}
			// Pens, font and brushes hold GDI handles; they are released after every draw.
			p.Dispose();
			font.Dispose();
			fontbrush.Dispose();
			forceAxisPen.Dispose();
			accAxisPen.Dispose();
			accFontBrush.Dispose();
			fontBrushRed.Dispose();
			return returnValue;
		}

		/// <summary>Draw the acceleration</summary>
		private void drawAccel()
		{
			// Skipped when the range is zero, since accRange is the divisor in the pixel mapping.
			if (fileData != null && maxAcc != minAcc)
			{
				float[] accels = fileData.accels;
				if (accels != null)
				{
					float sizeY;
					PointF[] points;
					float xAxis;
					float xIncrement;
					{
						float yRange = (float)((double)maxYAxis - (double)minYAxis);
						points = new PointF[accels.Length];
						xAxis = this.minXAxis;
						// Sample i sits at minXAxis + i*xIncrement, with the last sample at
						// maxXAxis; the marker lines below reuse this spacing to turn array
						// indices into x positions.
						xIncrement = (float)((double)(this.maxXAxis - xAxis) / (float)(points.Length - 1));
						float x = xAxis;
						for (int i = 0; i < points.Length; i++)
						{
							// Height is (value - minAcc) / accRange of the plot height above
							// maxYAxis, scaled by 10/9.81 for jp; e.g. non-jp with minAcc 0,
							// accRange 10 and a 330 px height puts 5 at maxYAxis - 165.
							points[i] = new PointF(
								x,
								(float)(maxYAxis - (this.fileData.accels[i] - (float)minAcc) * yRange * ((lang == LANGUAGE.jp) ? 10 : 1) / (accRange * ((lang == LANGUAGE.jp) ? 9.81f : 1)))
							);
							x += xIncrement;
						}
					}

					using (Pen curvePen = new Pen(Color.Black, 1)) this.g.DrawCurve(curvePen, points);

					Pen p = new Pen(Color.Blue, 1);
					float y1 = this.maxYAxis;
					// For jp the heights get the curve's 10/9.81 scaling, so the markers end at the
					// curve's extremes.
					double scale = (lang == LANGUAGE.jp) ? 10 / 9.81 : 1;
					// y2 and y3 are the pixel heights of the recorded minimum and maximum
					// acceleration. sizeY is assigned inside this expression and read on the next
					// line, so the two statements must stay in this order.
					float y2 = (float)((-(this.fileData.minAcc.value - this.minAcc) * (double)(sizeY = (float)(maxYAxis - minYAxis))) * scale / (double)this.accRange + (double)y1);
					float y3 = (float)((double)y1 - (this.fileData.maxAcc.value - (double)this.minAcc) * (double)sizeY * scale / (double)this.accRange);
					// The two blue vertical lines at avgAcc.arrayIndexAvgStart and
					// avgAcc.arrayIndex span from the minimum to the maximum height.
					float x3 = (float)(this.fileData.avgAcc.arrayIndexAvgStart * (double)xIncrement + this.minXAxis);

					PointF avgMinAccTop = new PointF(x3, y2);
					PointF avgMinAccBottom = new PointF(x3, y3);

					float x4 = (float)(this.fileData.avgAcc.arrayIndex * (double)xIncrement + this.minXAxis);
					PointF avgArrayMinAccTop = new PointF(x4, y2);
					PointF avgArrayMinAccBottom = new PointF(x4, y3);

					this.g.DrawLine(p, avgMinAccTop, avgMinAccBottom);
					this.g.DrawLine(p, avgArrayMinAccTop, avgArrayMinAccBottom);

					// Dark green full-height line at the sample index of the peak acceleration.
					float x5 = (float)(this.fileData.maxAcc.arrayIndex * (double)xIncrement + this.minXAxis);
					Pen peakPen = new Pen(Color.DarkGreen, 1);
					this.g.DrawLine(peakPen, x5, this.minYAxis, x5, this.maxYAxis);
					p.Dispose();
					peakPen.Dispose();
				}
			}
		}

		/// <summary>Draw the force</summary>
		private void drawForce()
		{
			// Same mapping as drawAccel against the force range, with no language scaling.
			if (fileData != null && maxFrc != minFrc)
			{
				float[] forces = fileData.force;
				if (forces != null)
				{
					float sizeY = (float)((double)maxYAxis - (double)minYAxis);
					PointF[] points = new PointF[forces.Length];
					float xAxis = this.minXAxis;
					float xIncrement = (float)(((double)maxXAxis - xAxis) / (float)(points.Length - 1));
					float x = xAxis;
					for (int i = 0; i < points.Length; i++)
					{
						points[i] = new PointF(
							x,
							(float)(maxYAxis - ((fileData.force[i] - (double)(float)minFrc) * sizeY / (float)frcRange))
						);
						x += xIncrement;
					}
					using (Pen curvePen = new Pen(Color.Red, 1)) this.g.DrawCurve(curvePen, points);

					// Dark green full-height line at the sample index of the peak force.
					float x3 = (float)(this.fileData.maxForce.arrayIndex * (double)xIncrement + this.minXAxis);
					Pen peakPen = new Pen(Color.DarkGreen, 1);
					this.g.DrawLine(peakPen, x3, this.minYAxis, x3, this.maxYAxis);
					peakPen.Dispose();
				}
			}
		}

		/// <summary>Release resources</summary>
		/// <param name="disposing">true: called from Dispose</param>
		protected virtual void Dispose(bool disposing)
		{
		}

		/// <summary>Release resources</summary>
		public void Dispose()
		{
			// No resources are held by the instance: each drawing method disposes its own pens,
			// fonts and brushes, and the Graphics stays with the caller.
			Dispose(true);
			GC.SuppressFinalize(this);
		}

	}	// class
}	// namespace
