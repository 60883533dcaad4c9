/*
 * Builds three drawing entities on BaseClass: a scaled top-view plan of a round vessel, a material
 * table and a nozzle table. Each overrides CreateAllfigure, calls the base version first, then
 * creates circles, lines, arcs, texts and block inserts through the base helpers and registers
 * every figure with AddFigure. The plan draws shell circles, radial ribs with ring-rib chords,
 * nozzle bubbles, lifting lugs and anchor-bolt seats from its fields and its 管口组 list. The tables
 * stack rows upward in 8-unit steps from whatever the caller puts into 材料 or 管口组; the nozzle table
 * also needs dataDB and MiDu set to compute masses.
 */
using System;
using System.Collections.Generic;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Geometry;

namespace 自定义实体
{
	#region 顶视图

	public class 顶视图: BaseClass
	{
		#region  变量
		/// <summary>
		/// Target drawing width: every dimension in the plan is multiplied by trueWidth/ndia, so
		/// the inner shell always spans 130 units whatever its real size.
		/// </summary>
		double trueWidth = 130.0;	// 表格宽度
		/// <summary>
		/// Display factor for the diameter properties below: getters multiply by it and setters
		/// divide, so a value read back equals the value set.
		/// </summary>
		double bili = 1;	//标注比例
		
		double ndia = 130.0;	// 设备内径
		double wdia = 132.0;	// 设备外径
		double nzxdia = 28.2;	// 中心开孔内径
		double wzxdia = 30.2;	// 中心开孔外径
		double nfldia = 31.6;	// 法兰内径
		double wfldia = 32.4;	// 法兰外径
		double djdia = 134.0;	// 地脚螺栓中心圆直径
		/// <summary>
		/// Used as a diameter, since the drawing halves it to get the ring-rib radius.
		/// </summary>
		double huanxiangjinrad = 84.0;	// 环向筋半径
		/// <summary>
		/// Angle in radians, subtracted from the top direction, so a positive value turns the first
		/// rib clockwise from +Y.
		/// </summary>
		double startangle = 7.5 / 180 * Math.PI;//纵向筋起始角，弧度制，即7.5度

		int zongJcount = 16;	// 纵向筋数量
		int diaoercount = 5;	// 吊耳数量
		int luozhucount = 35;	// 螺柱数量
		
		double diaoerweight = 84.5;	// 吊耳单重 kg

		string zongJXS = "";	// 纵向筋形式
		string zongJCL = "";	// 纵向筋材料
		string huanJXS = "";	// 环向筋形式
		string huanJCL = "";	// 环向筋材料

		string zjbh = "";	// 纵向筋编号
		string hjbh = "";	// 环向筋编号
		string debh = "";	// 吊耳编号

		/// <summary>
		/// Nozzles drawn by this view; only entries whose 位置 is "罐顶" or "罐壁" appear.
		/// </summary>
		System.Collections.Generic.List<管口> guankou=new System.Collections.Generic.List<管口>();

		/// <summary>
		/// When false, only the anchor-bolt circle, nozzles, lugs and bolt seats are drawn; shell
		/// circles and ribs are omitted.
		/// </summary>
		bool fulldraw=true;
		public int StartIdx=21;
		#endregion
		
		#region 材料列表方法
		/// <summary>
		/// 获取吊耳脚的行代码
		/// </summary>
		/// <returns></returns>
		public string GetDiaoerCailiao()
		{
			// Builds a six-field comma row in the layout 材料列表 splits; the fourth field is empty
			// and the last is the total weight rounded to an integer, e.g. 4 lugs at 84.5 kg give
			// "4,吊耳,4,,84.5,338".
			return "4,吊耳,"+diaoercount.ToString()+",,"+diaoerweight.ToString()+","+(diaoerweight*diaoercount).ToString("#0");
		}
		#endregion


		#region 属性
		/// <summary>
		/// 筒体内直径 mm
		/// </summary>
		public double 筒体内直径
		{
			get { return ndia; }
			set { ndia = value; }
		}		
		/// <summary>
		/// 筒体外直径 mm
		/// </summary>
		public double 筒体外直径
		{
			get { return wdia; }
			set { wdia = value; }
		}		
		/// <summary>
		/// 纵向筋起始角,通常为正好遵循右手定则的第一根筋的角度，以避开吊耳 弧度制
		/// </summary>
		public double 纵向筋起始角
		{
			get { return startangle; }
			set { startangle = value; }
		}
		public double 中心开孔内直径
		{
			get { return nzxdia*bili; }
			set { nzxdia = value/bili; }
		}		
		public double 中心开孔外直径
		{
			get { return wzxdia*bili; }
			set { wzxdia = value/bili; }
		}		
		public double 法兰中心圆直径
		{
			get { return nfldia*bili; }
			set { nfldia = value/bili; }
		}		
		public double 法兰外直径
		{
			get { return wfldia*bili; }
			set { wfldia = value/bili; }
		}		
		public double 地脚螺栓中心直径
		{
			get { return djdia*bili; }
			set { djdia = value/bili; }
		}		
		public int 纵向筋个数
		{
			get { return zongJcount; }
			set { zongJcount = value; }
		}
		public string 纵筋形式
		{
			get { return zongJXS; }
			set { zongJXS = value; }
		}
		public string 纵筋材料
		{
			get { return zongJCL; }
			set { zongJCL = value; }
		}		
		public double 环向筋中心圆直径
		{
			get { return huanxiangjinrad*bili; }
			set { huanxiangjinrad = value/bili; }
		}
		public string 环筋形式
		{
			get { return huanJXS; }
			set { huanJXS = value; }
		}
		public string 环筋材料
		{
			get { return huanJCL; }
			set { huanJCL = value; }
		}		
		public int 吊耳个数
		{
			get { return diaoercount; }
			set { diaoercount = value; }
		}
		public double 吊耳单重
		{
			get { return diaoerweight; }
			set { diaoerweight = value; }
		}
		public int 螺柱个数
		{
			get { return luozhucount; }
			set { luozhucount = value; }
		}		
		/// <summary>
		/// 纵向筋编号
		/// </summary>
		public string 纵筋编号
		{
			get { return zjbh; }
			set
			{
				zjbh = value;
				Update();
			}
		}		
		/// <summary>
		/// 环向筋编号
		/// </summary>
		public string 环筋编号
		{
			get { return hjbh; }
			set
			{
				hjbh = value;
				Update();
			}
		}
		/// <summary>
		/// 吊耳编号
		/// </summary>
		public string 吊耳编号
		{
			get { return debh; }
			set
			{
				debh = value;
				Update();
			}
		}
		/// <summary>
		/// 管口组属性
		/// </summary>
		public System.Collections.Generic.List<管口> 管口组
		{
			get { return guankou; }
		}
		public bool 绘制全部
		{
			get { return fulldraw; }
			set
			{
				fulldraw = value;
				Update();
			}
		}		
		#endregion
		
		#region 绘图

		/// <summary>
		/// Draws everything around the origin with +Y as azimuth zero; geometry sizes come from the
		/// fields scaled by ccc, while text and leader offsets are partly fixed drawing units.
		/// </summary>
		protected override void CreateAllfigure()
		{
			// Scale from real size to drawing units; e.g. ndia 2600 gives ccc 0.05, so the inner
			// circle radius becomes 2600×0.05/2 = 65.
			double ccc=trueWidth/ndia;
			base.CreateAllfigure();
			
			vdColor lime=new vdColor(System.Drawing.Color.Lime);
			
			vdCircle cirl;
			if(fulldraw)
			{
				cirl=DrawCircle(new gPoint(),ndia * ccc / 2.0, layer1);
				AddFigure(cirl);
	
				cirl=DrawCircle(new gPoint(),wdia * ccc / 2.0, layer1);
				AddFigure(cirl);
	
				cirl=DrawCircle(new gPoint(),nzxdia * ccc / 2.0, layer1);
				AddFigure(cirl);
	
				cirl=DrawCircle(new gPoint(),wzxdia * ccc / 2.0, layer1);
				AddFigure(cirl);
	
				cirl=DrawCircle(new gPoint(),nfldia * ccc / 2.0, layer3);
				AddFigure(cirl);
	
				cirl=DrawCircle(new gPoint(),wfldia * ccc / 2.0, layer1);
				AddFigure(cirl);
			}
			
			cirl=DrawCircle(new gPoint(),djdia * ccc / 2.0, layer3);
			AddFigure(cirl);

			#region 纵向肋
			gPoint ccPoint = new gPoint();
			if(fulldraw)
			{
				// Equal angular spacing of ribs; with 16 ribs that is 22.5°, and with the default
				// 7.5° start angle rib 0 sits at 82.5°, just clockwise of the lug at the top.
				double jiaduab=2.0*Math.PI/zongJcount;
				double juli=0.7;//组板厚度的一半
				double shendu1=2;//切割深度
				
				for(int i=0;i<zongJcount;i++)
				{
					// Rib centre line runs from the flange outer radius out to the inner shell
					// radius.
					gPoint st=ccPoint.Polar(jiaduab*i-startangle+Math.PI/2, wfldia* ccc / 2.0);
					gPoint en=ccPoint.Polar(jiaduab*i-startangle+Math.PI/2, ndia *ccc/ 2.0);
					
					vdLine xian = DrawLine(st, en, layer3);
					AddFigure(xian);
					
					if(i==1&&zjbh!="")//设置编号
					{
						// Leader for the rib number starts three quarters of the way along rib 1
						// and runs in the −X direction by the anchor-circle radius.
						gPoint st1=st.Polar(st.GetAngle(en), gPoint.Distance2D(st, en)*3.0/4.0);//设置注释点
						gPoint en1=st1.Polar(Math.PI, djdia * ccc/2.0);//在地脚螺栓圆处设置注释指向的圆点
						
						vdLine xian1 = DrawLine(st1, en1, layer2);//指向线
						AddFigure(xian1);
						
						vdText txt=DrawCenterText(en1,zjbh,layerText);
						AddFigure(txt);
					}
					
					// Offsets of ±juli around the centre line give the two faces of a plate 1.4
					// units thick in drawing units, not scaled by ccc.
					vdCurves vc = xian.getOffsetCurve(juli);//获取肋板两侧的偏移线
					foreach(vdCurve c in vc)
					{
						SetFigureToLayer(c, layer1);
						AddFigure(c);
					}
	
					vc = xian.getOffsetCurve(-juli);//获取肋板两侧的偏移线
					foreach(vdCurve c in vc)
					{
						SetFigureToLayer(c, layer1);
						AddFigure(c);
					}
					
					
					//缺口处绘制
					xian.StartPoint=ccPoint.Polar(jiaduab*i-startangle+Math.PI/2, wzxdia* ccc / 2.0);
					// Bisector between rib i and rib i+1, where the ring-rib chord for this bay is
					// placed.
					double jiao=jiaduab*i-startangle+Math.PI/2+jiaduab/2.0;
					double ri=huanxiangjinrad* ccc / 2.0;
					gPoint ct=ccPoint.Polar(jiao, ri);
					// Chord perpendicular to the bisector at distance ri; its half-length
					// ri·tan(half step) reaches the neighbouring rib centre lines, and subtracting
					// juli/cos(half step) stops it on their plate faces instead.
					st=ct.Polar(jiao+Math.PI/2.0,(ri*Math.Tan(jiaduab/2.0)-juli/Math.Cos(jiaduab/2.0)));
					en=ct.Polar(jiao-Math.PI/2.0,(ri*Math.Tan(jiaduab/2.0)-juli/Math.Cos(jiaduab/2.0)));
					xian = DrawLine(st, en, layer1);
					AddFigure(xian);
	
					// Second chord two units further out; the pair bounds the ring-rib band in
					// this bay.
					ri=huanxiangjinrad* ccc / 2.0+shendu1;
					ct=ccPoint.Polar(jiao, 	ri);
					st=ct.Polar(jiao+Math.PI/2.0,(ri*Math.Tan(jiaduab/2.0)-juli/Math.Cos(jiaduab/2.0)));
					en=ct.Polar(jiao-Math.PI/2.0,(ri*Math.Tan(jiaduab/2.0)-juli/Math.Cos(jiaduab/2.0)));
					xian = DrawLine(st, en, layer1);
					AddFigure(xian);
	
					// Middle chord at one fifth of the depth, drawn on layer3; its midpoint
					// anchors the ring-rib label.
					ri=huanxiangjinrad* ccc / 2.0+shendu1/5.0;
					ct=ccPoint.Polar(jiao, 	ri);
					st=ct.Polar(jiao+Math.PI/2.0,(ri*Math.Tan(jiaduab/2.0)-juli/Math.Cos(jiaduab/2.0)));
					en=ct.Polar(jiao-Math.PI/2.0,(ri*Math.Tan(jiaduab/2.0)-juli/Math.Cos(jiaduab/2.0)));
					xian = DrawLine(st, en, layer3);
					AddFigure(xian);

					
					// Only bay 1 gets the ring-rib label, so it is drawn once rather than per bay.
					if(i==1&&hjbh!="")//设置编号
					{
						gPoint st1=gPoint.MidPoint(st, en);//设置注释点
						gPoint en1=st1.Polar(Math.PI, djdia * ccc/2.0);//在地脚螺栓圆处设置注释指向的圆点
						
						vdLine xian1 = DrawLine(st1, en1, layer2);//指向线
						AddFigure(xian1);
						
						vdText txt=DrawCenterText(en1,hjbh,layerText);
						AddFigure(txt);
					}
					
				}
				
			}
			#endregion
			#region 管口

			vdPoint pti;
			vdLine line;
			vdCircle cir;
			vdText txti;

			foreach(管口 gk in guankou)
			{
				if(gk.位置=="罐顶")
				{
					// Azimuth in degrees is measured clockwise from +Y: 方位角 0 points up, 90 points
					// to +X; the radius is the nozzle offset 距离 scaled by ccc.
					gPoint st=ccPoint.Polar((90-gk.方位角)*Math.PI/180, gk.距离* ccc);

					pti = new vdPoint();
					pti.InsertionPoint = st;
					pti.PenColor=lime;
					AddFigure(pti);

					// A nozzle at the centre gets its bubble on the point itself; otherwise a
					// leader runs radially to ndia/16 beyond the inner shell radius.
					if(gk.距离!=0)
					{
						line = DrawLine(st, st.Polar((90-gk.方位角)*Math.PI/180, (ndia/2-gk.距离+ndia/16)* ccc), layer2);
						AddFigure(line);
						
						// Bubble centre sits 3/32·ndia beyond the shell; with radius ndia/32 its
						// near edge lands exactly on the leader end at 1/16·ndia.
						st=st.Polar((90-gk.方位角)*Math.PI/180, (ndia/2-gk.距离+ndia*3/32)* ccc);
					}

					cir = DrawCircle(st, ndia * ccc/32.0, layer2);
					AddFigure(cir);
					
					txti=DrawCenterText(st, gk.符号, layerText);
					AddFigure(txti);
				}
			}
			foreach(管口 gk in guankou)
			{
				if(gk.位置=="罐壁")
				{
					// Shell nozzles ignore 距离 and always start on the inner shell circle, then use
					// the same leader and bubble spacing as roof nozzles.
					gPoint st=ccPoint.Polar((90-gk.方位角)*Math.PI/180, ndia/2.0* ccc);

					line = DrawLine(st, st.Polar((90-gk.方位角)*Math.PI/180, ndia/16.0* ccc), layer2);
					AddFigure(line);

					st=st.Polar((90-gk.方位角)*Math.PI/180, ndia*3.0/32* ccc);

					cir = DrawCircle(st, ndia * ccc/32.0, layer2);
					AddFigure(cir);
					
					txti=DrawCenterText(st, gk.符号, layerText);
					AddFigure(txti);
				}
			}
			#endregion
			
			#region 地脚螺栓及吊耳

			{
				for(int i=0;i<diaoercount;i++)
				{
					// Lugs are spread evenly starting at the top (π/2), each on the outer shell
					// circle.
					double jiaoc=Math.PI*2*i/diaoercount+Math.PI/2.0;
					gPoint st=ccPoint.Polar(jiaoc, wdia * ccc/ 2.0);
					
					// Block scale equals the arc length of one bolt/lug slot on the outer circle;
					// e.g. wdia 132, ccc 1 and 40 slots give π·132/40 ≈ 10.37.
					double btt=Math.PI*wdia*ccc/(diaoercount+luozhucount);
					vdInsert insert = DrawInsert(st, System.Windows.Forms.Application.StartupPath + "\\Data\\block\\接管\\diaoer.vdcl");
					insert.Xscale=btt;
					insert.Yscale=btt;
					insert.Rotation=jiaoc;
					AddFigure(insert);
					
					
					line = DrawLine(ccPoint, ccPoint.Polar(jiaoc, wdia* 1.2 * ccc / 2.0), layer2);
					AddFigure(line);
					
					if(i==1&&debh!="")//设置编号
					{
						gPoint st1=st;//设置注释点
						// The lug label leader is half as long as the rib labels' leaders, in the
						// −X direction from the lug position.
						gPoint en1=st1.Polar(Math.PI, djdia * ccc/4.0);//在地脚螺栓圆处设置注释指向的圆点
						
						vdLine xian1 = DrawLine(st1, en1, layer2);//指向线
						AddFigure(xian1);
						
						vdText txt=DrawCenterText(en1,debh,layerText);
						AddFigure(txt);
					}
				}
			

			
				// One slot per bolt or lug, so lug angles fall on whole multiples of this step
				// from π/2.
				double jiaduac=2.0*Math.PI/(diaoercount+luozhucount);
				// Slot boundaries are offset half a step from the lug angles, so each lug lies in
				// the middle of a slot.
				double jiaoce=Math.PI/2.0+jiaduac/2.0;
				
				// Seat dimension from the gap between anchor circle and outer shell; defaults give
				// (134−132)·1/4 = 0.5.
				double juli=(djdia-wdia)* ccc / 4.0;
				for(int i=0;i<luozhucount+diaoercount;i++)
				{
					// Bolts and lugs share diaoercount+luozhucount equal slots. With 35 bolts and
					// 5 lugs, 35/5 = 7 in integer division, so every 8th slot (i%8==7) is skipped.
					// That skipped slot is the one spanning a lug angle, since lugs sit every 2π/5
					// = 8 slots. This only lines up when luozhucount divides evenly by
					// diaoercount. With no lugs no slot is skipped.
					if(diaoercount!=0&&i%(luozhucount/diaoercount+1)==luozhucount/diaoercount)
					{
						jiaoce+=jiaduac;
						continue;
					}
					// The radial divider on a slot's leading edge is skipped for slot 0 and for
					// the slot right after each skipped lug slot, so both edges of a lug slot stay
					// open; if luozhucount is smaller than diaoercount the period is 1 and every
					// slot was already skipped above.
					if((diaoercount==0||(i-1)%(luozhucount/diaoercount+1)!=luozhucount/diaoercount)&&i!=0)
					{
						line = DrawLine(ccPoint.Polar(jiaoce, wdia * ccc / 2.0-juli), ccPoint.Polar(jiaoce, djdia * ccc / 2.0+juli*3), layer1);
						AddFigure(line);
					}
					gPoint st=ccPoint.Polar(jiaoce, djdia * ccc / 2.0);

					// First half of a seat at the leading boundary: a quarter arc of radius juli
					// on the anchor circle, then a side edge and two parallel lines stepped
					// 0.6·juli further into the slot.
					vdArc arc = DrawArc(st,juli, jiaoce+Math.PI/2, jiaoce+Math.PI, layer1);
					AddFigure(arc);
					
					gPoint st1=st.Polar(jiaoce+Math.PI/2, juli);
					gPoint en1=st1.Polar(jiaoce, juli*2);
					
					line = DrawLine(st1, en1, layer1);
					AddFigure(line);
					
					// Angle of the outer corner, kept so the closing arc can start there.
					double jiaoc1=ccPoint.GetAngle(en1);
					
					en1=en1.Polar(jiaoce+Math.PI/2, juli*3.0/5.0);					
					st1=en1.Polar(jiaoce+Math.PI, juli*4);
					line = DrawLine(st1, en1, layer1);
					AddFigure(line);
					
					en1=en1.Polar(jiaoce+Math.PI/2, juli*3.0/5.0);
					st1=en1.Polar(jiaoce+Math.PI, juli*4);
					line = DrawLine(st1, en1, layer1);
					AddFigure(line);
					
					
					// Advancing here both positions the mirrored half at the trailing boundary and
					// leaves jiaoce as the next slot's leading edge.
					jiaoce+=jiaduac;
					
					
					st=ccPoint.Polar(jiaoce, djdia * ccc / 2.0);

					// Mirror of the first half, using −π/2 so it turns back into the same slot
					// from the other side.
					arc = DrawArc(st,juli, jiaoce-Math.PI, jiaoce-Math.PI/2, layer1);
					
					AddFigure(arc);
					
					st1=st.Polar(jiaoce-Math.PI/2, juli);
					en1=st1.Polar(jiaoce, juli*2);
					
					line = DrawLine(st1, en1, layer1);
					AddFigure(line);
					
					double jiaoc2=ccPoint.GetAngle(en1);
					
					en1=en1.Polar(jiaoce-Math.PI/2, juli*3.0/5.0);					
					st1=en1.Polar(jiaoce-Math.PI, juli*4);
					line = DrawLine(st1, en1, layer1);
					AddFigure(line);
					
					en1=en1.Polar(jiaoce-Math.PI/2, juli*3.0/5.0);					
					st1=en1.Polar(jiaoce-Math.PI, juli*4);
					line = DrawLine(st1, en1, layer1);
					AddFigure(line);
					
					// Closing arc at radius djdia/2+2·juli joins the two outer corners across the
					// slot.
					arc = DrawArc(ccPoint,djdia * ccc / 2.0+juli*2, jiaoc1,jiaoc2, layer1);
					AddFigure(arc);
				}
			} 
			#endregion

		}
		#endregion
	}
	#endregion

	#region 材料列表
	/// <summary>
	/// Draws numbered material rows, one per string in 材料, bottom row first.
	/// </summary>
	public class 材料列表: BaseClass
	{
		double gridHeight=8.0;
		double x1=7.5;
		double x2=30;
		double x3=70;
		double x4=105;
		double x5=125;
		double x6=145;
		double x7=155;
		double x8=165;
		/// <summary>
		/// Number printed in the first column of the first row; each further row adds one.
		/// </summary>
		int startidx=11;
		
		System.Collections.Generic.List<string> cailiaoList=new System.Collections.Generic.List<string>();
		
		#region 属性
		public int StartIdx
		{
			get { return startidx; }
			set { startidx = value; }
		}		
		public System.Collections.Generic.List<string> 材料
		{
			get { return cailiaoList; }
		}
		#endregion
		
		#region 绘图

		protected override void CreateAllfigure()
		{
			base.CreateAllfigure();
			
			double rc=gridHeight/2.0;
			int tc=startidx;

			foreach(string c in cailiaoList)
			{
				// Each entry needs at least six comma-separated fields, otherwise s[5] throws;
				// fields go to columns x2 to x7 in order.
				string[] s=c.Split(new char[]{','});
				
				vdText text = DrawCenterText(new gPoint(x1,rc), tc.ToString(), layerText,3);
				AddFigure(text);
				text = DrawCenterText(new gPoint(x2,rc), s[0], layerText,3);
				AddFigure(text);
				text = DrawCenterText(new gPoint(x3,rc), s[1], layerText,3);
				AddFigure(text);
				text = DrawCenterText(new gPoint(x4,rc), s[2], layerText,3);
				AddFigure(text);
				text = DrawCenterText(new gPoint(x5,rc), s[3], layerText,3);
				AddFigure(text);
				text = DrawCenterText(new gPoint(x6,rc), s[4], layerText,3);
				AddFigure(text);
				text = DrawCenterText(new gPoint(x7,rc), s[5], layerText,3);
				AddFigure(text);
				
				rc+=gridHeight;
				tc++;
			}
		}
		#endregion
	}
	#endregion
	#region 接管列表
	
	/// <summary>
	/// Draws a nozzle weight table with a header and, per nozzle, a pipe row, a flange row and an
	/// optional reinforcing-pad row.
	/// </summary>
	public class 接管列表: BaseClass
	{
		#region 变量及属性
		double gridHeight=8.0;
		double x1=7.5;
		double x2=30;
		double x3=60;
		double x4=90;
		
		public 数据结构.DBDataDataSet dataDB;
		System.Collections.Generic.List<管口> guankou=new System.Collections.Generic.List<管口>();
		/// <summary>
		/// Density multiplied into the volumes below; the division by 1e9 converts cubic
		/// millimetres to cubic metres.
		/// </summary>
		public double MiDu;
		
		/// <summary>
		/// 管口组属性
		/// </summary>
		public System.Collections.Generic.List<管口> 管口组
		{
			get { return guankou; }
		}	
		#endregion
		
		#region 绘图

		protected override void CreateAllfigure()
		{
			base.CreateAllfigure();
			
			double rc=gridHeight/2.0;
			int tc=1;
			
			// Bottom border of the table; the right edge x4+15 = 105 closes the fourth column
			// centred on 90.
			vdLine line = DrawLine(new gPoint(), new gPoint(x4+15.0, 0), layer1);
			AddFigure(line);
			
			vdText text = DrawCenterText(new gPoint(x1,rc), "序号", layerText,3);
			AddFigure(text);
			text = DrawCenterText(new gPoint(x2,rc), "名称", layerText,3);
			AddFigure(text);
			text = DrawCenterText(new gPoint(x3,rc), "位置", layerText,3);
			AddFigure(text);
			text = DrawCenterText(new gPoint(x4,rc), "重量", layerText,3);
			AddFigure(text);
			
			rc+=gridHeight;
			
			// Each horizontal rule sits half a row below the new row centre, i.e. on the boundary
			// with the row just finished.
			line = DrawLine(new gPoint(0,rc-gridHeight/2.0), new gPoint(x4+15.0, rc-gridHeight/2.0), layer1);
			AddFigure(line);

			double mj=0;
			double cc=0;
			foreach(管口 gk in guankou)
			{
				text = DrawCenterText(new gPoint(x1,rc), tc.ToString(), layerText,3);
				AddFigure(text);
				text = DrawCenterText(new gPoint(x2,rc), gk.符号+" "+gk.用途+"-接管", layerText,3);
				AddFigure(text);
				text = DrawCenterText(new gPoint(x3,rc), gk.位置, layerText,3);
				AddFigure(text);
				cc=GetW(gk.公称尺寸);
				// Pipe mass from an annulus of outer radius cc/2 and wall thickness 接管厚度 times
				// length; e.g. cc 100, thickness 5, length 150, MiDu 7850 give
				// π·150·(2500−2025)·7850/1e9 ≈ 1.76.
				mj=Math.PI*gk.接管外伸长度*((cc/2.0*(cc/2.0))-((cc/2.0-gk.接管厚度)*(cc/2.0-gk.接管厚度))) * MiDu /1000000000;
				
				text = DrawCenterText(new gPoint(x4,rc), mj.ToString("#0.00"), layerText,3);
				AddFigure(text);
				
				rc+=gridHeight;
				tc++;
				
				line = DrawLine(new gPoint(0,rc-gridHeight/2.0), new gPoint(x4+15.0, rc-gridHeight/2.0), layer1);
				AddFigure(line);

				text = DrawCenterText(new gPoint(x1,rc), tc.ToString(), layerText,3);
				AddFigure(text);
				text = DrawCenterText(new gPoint(x2,rc), gk.符号+" "+gk.用途+"-法兰", layerText,3);
				AddFigure(text);
				text = DrawCenterText(new gPoint(x3,rc), gk.位置, layerText,3);
				AddFigure(text);
				cc=GetFLV(gk.公称尺寸);	
				// Flange mass uses the tabulated volume directly.
				mj=cc* MiDu /1000000000;
				
				text = DrawCenterText(new gPoint(x4,rc), mj.ToString("#0.00"), layerText,3);
				AddFigure(text);
				
				rc+=gridHeight;
				tc++;
				
				line = DrawLine(new gPoint(0,rc-gridHeight/2.0), new gPoint(x4+15.0, rc-gridHeight/2.0), layer1);
				AddFigure(line);
				// cc held the flange volume, so the pipe outer diameter is read again before the
				// pad check.
				cc=GetW(gk.公称尺寸);

				// A pad row appears only when the nozzle has a pad wider than the pipe, which
				// keeps the pad area positive.
				if(gk.是否有补强圈&&gk.补强圈外直径>cc)
				{
					text = DrawCenterText(new gPoint(x1,rc), tc.ToString(), layerText,3);
					AddFigure(text);
					text = DrawCenterText(new gPoint(x2,rc), gk.符号+" "+gk.用途+"-补强圈", layerText,3);
					AddFigure(text);
					text = DrawCenterText(new gPoint(x3,rc), gk.位置, layerText,3);
					AddFigure(text);
					mj=Math.PI*gk.补强圈厚度*((gk.补强圈外直径/2.0*(gk.补强圈外直径/2.0))-((cc/2.0)*(cc/2.0))) * MiDu /1000000000;
					
					text = DrawCenterText(new gPoint(x4,rc), mj.ToString("#0.00"), layerText,3);
					AddFigure(text);
					
					rc+=gridHeight;
					tc++;
					
					line = DrawLine(new gPoint(0,rc-gridHeight/2.0), new gPoint(x4+15.0, rc-gridHeight/2.0), layer1);
					AddFigure(line);
				}
			}
			
			// Moves rc back to the top edge of the last row so the vertical rules end on the final
			// horizontal rule.
			rc-=gridHeight/2.0;
			line = DrawLine(new gPoint(0,0), new gPoint(0,rc), layer1);
			AddFigure(line);
			// Column rules at 15, 45, 75 and 105 bracket the text centres 7.5, 30, 60 and 90.
			line = DrawLine(new gPoint(x1+7.5,0), new gPoint(x1+7.5,rc), layer1);
			AddFigure(line);
			line = DrawLine(new gPoint(x2+15.0,0), new gPoint(x2+15.0,rc), layer1);
			AddFigure(line);
			line = DrawLine(new gPoint(x3+15.0,0), new gPoint(x3+15.0,rc), layer1);
			AddFigure(line);
			line = DrawLine(new gPoint(x4+15.0,0), new gPoint(x4+15.0,rc), layer1);
			AddFigure(line);
		}
		
		/// <summary>
		/// Looks up the pipe outer diameter by DN series in the flange table; an unknown DN yields
		/// 0.
		/// </summary>
		private double GetW(string cDN)
		{
			数据结构.DBDataDataSet.法兰Row r = dataDB.法兰.FindBy系列(cDN);
			if(r!=null)
				return r.钢管外径;
			else
				return 0;
		}
		/// <summary>
		/// Same lookup returning the flange volume; an unknown DN yields 0, so its flange row shows
		/// 0.00.
		/// </summary>
		private double GetFLV(string cDN)
		{
			数据结构.DBDataDataSet.法兰Row r = dataDB.法兰.FindBy系列(cDN);
			if(r!=null)
				return r._法兰体积_立方毫米_;
			else
				return 0;
		}
		#endregion
	}
	#endregion
}
