/*
 * Turns System.Drawing style drawing calls from an SVG renderer into PDF content-stream operators,
 * written as text into an in-memory stream that initStream must create before anything is written.
 * Every operator is formatted in a StringBuilder and passed through write, which drops inline '%'
 * notes and separates chunks with a space. Next to the text, a transformation stack tracks the
 * container and cm operations so that gradient patterns can be given the transform in force where
 * they are used. Named patterns, graphics states and image XObjects that the content refers to are
 * collected in a ResourceUsage. Images are also queued on the catalog's unwritten-object list for
 * output later.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

using ibex4.collections;
using ibex4.color;
using ibex4.destinations.pdf;
using ibex4.destinations.pdf.filters;
using ibex4.destinations.pdf.maths.patterns;
using ibex4.imageloaders;
using ibex4.interfaces;
using ibex4.utils;
using ibex4.logical;
using ibex4.renderer;
using ibex4.exceptions;
using ibex4.exceptions.general;
using ibex4.utils.helpers;

namespace xsvg.SharpVectors.Renderer.PDF
{
	internal class PDFSvgWriter
	{
		/// <summary>
		/// Supplies graphics states and gradient patterns in FillPath and is returned by getRC; the
		/// transparency branch skips its work when this is null.
		/// </summary>
		PDFRenderingContext _rc;
		/// <summary>
		/// Width and height in points, set by setOuterSize; getWidthInMps and getHeightInMps derive
		/// their results from these, so both stay 0 until setOuterSize is called.
		/// </summary>
		private float       _outer_size_X_pts;
		private float       _outer_size_Y_pts;
		/// <summary>
		/// Null until initStream; writing any real content before that fails on the null writer.
		/// </summary>
		private MemoryStream _stream;
		private StreamWriter _writer;

		/// <summary>
		/// BeginContainer and pushWorldTransform push onto this stack, and EndContainer and
		/// popWorldTransform pop from it. FillPath reads the top entry to place gradient patterns.
		/// </summary>
		private ibex4.collections.TransformationStack _tstack = 
			new ibex4.collections.TransformationStack();

		/// <summary>
		/// Every named object that the emitted content refers to is collected here under the PDF
		/// resource category names Pattern, ExtGState and XObject; callers read it through
		/// getResources.
		/// </summary>
		private ResourceUsage _resources = new ResourceUsage(); // various objects

		/// <summary>
		/// Every image referenced through either ReferenceExternalImage method, in call order.
		/// </summary>
		private GenericList   _nested_images = new GenericList();

		public PDFSvgWriter(PDFRenderingContext rc)
		{
			_rc = rc;
			// Starts the stack with an identity entry so peek has something to return before any
			// container is opened.
			_tstack.pushIdentity(null);
		}

		public void initStream()
		{ 
			_stream = new MemoryStream(); 
			_writer = new StreamWriter(_stream);
			// AutoFlush keeps the MemoryStream current after every write, so getStream can be read
			// at any time without flushing first.
			_writer.AutoFlush = true;
			_writer.NewLine = "\n";
		}
		public MemoryStream getStream() {return _stream;}

		//--------------------------------------------------
		private void write(StringBuilder buff)
		{
			write(buff.ToString());
		}

		//--------------------------------------------------
		// write text, dropping everything from the first '%' on
		private void write(string text)
		{
			// Null or empty text writes nothing, not even the separating space.
			if (text==null || text.Length<1) return;
			int pos = text.IndexOf("%");
			if (pos==-1)
			{
				_writer.Write(text);
				// Each chunk ends with one space so consecutive operators and operands stay
				// separate tokens in the content stream.
				_writer.Write(" ");
			}
			else
			{
				// Text that starts with '%' is only a marker and produces no output, which is why
				// the '% graphics::...' calls throughout emit nothing.
				if (pos==0) return;		// skip any leading comments
				// Cutting at pos-1 also drops the character just before the '%', normally the
				// space between an operator and its note; e.g. "f % fill the path " has pos 2 and
				// leaves just "f".
				text = text.Substring(0,pos-1);				
				_writer.Write(text);
				_writer.Write(" ");
			}
		}

		public void Clear(Color color)
		{
			write("% graphics::Clear");
			StringBuilder buff = new StringBuilder();

            // Flips the y axis; the next cm then moves the origin in the flipped space, so a point
            // (x, y) lands at (x, 800 - y) in the previous space, e.g. y = 0 maps to 800. Neither
            // step touches the transformation stack.
            buff.Append("1 0 0 -1 0 0 cm % rotate 180% in ::clear");
			write(buff);
			
			buff.Length = 0;
			buff.Append("1 0 0 1 -0 -800 cm % move origin of coord system" );
			write(buff);
		}

		//--------------------------------------------------
		public void BeginContainer()
		{
			// emit PDF gsave / q
			write("q ");											// push graphic state

			// push a new transformation on our transformation stack
			Transform tleft = new Transform(_tstack.peek());

			// Pushing a copy of the current top keeps the stack depth in step with the PDF q/Q
			// nesting; EndContainer pops it together with the Q.
			_tstack.push(tleft);
		}


		//--------------------------------------------------
		// emit PDF grestore / Q
		public void EndContainer()
		{
			write("Q ");				// pop graphic state
			// Each EndContainer must match one BeginContainer, otherwise the stack and the PDF
			// graphics-state nesting drift apart.
			_tstack.pop();
		}
		public void popWorldTransform()								// part of EndContainer() action
		{
			// Pops without emitting Q, matching pushWorldTransform, which emits cm without q. Call
			// it only after a push that returned true, because an identity matrix pushes nothing.
			_tstack.pop();
		}

		//--------------------------------------------------
		public bool pushWorldTransform( Matrix value)					// part of BeginContainer() action
		{
			bool retval = false;

			// An identity matrix is recognised element by element; nothing is written or pushed
			// and false is returned, so the caller knows there is nothing to pop.
			if (value.Elements[0]==1 
				&& value.Elements[1]==0
				&& value.Elements[2]==0
				&& value.Elements[3]==1 
				&& value.Elements[4]==0 
				&& value.Elements[5]==0)
			{
				// if it is the identity matrix then don't bother
				return retval;
			}

			StringBuilder buff = new StringBuilder();

			
			// Matrix.Elements holds m11, m12, m21, m22, dx, dy, which is the a b c d e f order
			// that PDF expects for cm; e.g. a translation by 5,10 becomes "1 0 0 1 5 10 cm".
			for (int i=0; i<6; i++)
			{
				buff.AppendFormat(ByteHelper.NZFormat, "{0:####0.###}", value.Elements[i]).Append(" ");
			}
			buff.Append("cm");

			write( buff + " % graphics::_set_Transform");

			// now push a new transformation on our transformation stack
			Transform tleft = new Transform(_tstack.peek());
			// The new stack entry is the previous top combined with this matrix, tracking the
			// cumulative transform that the cm just applied.
			tleft.multiply(new Transform(value));

			_tstack.push(tleft);

			retval = true;
			return retval;
		}

		//--------------------------------------------------
		// set Clip path - clipping path to use
		public void SetClip(System.Drawing.Drawing2D.GraphicsPath path)
		{
			write("% graphics::SetClip(path)");

			// A null path writes no clip operators and leaves the current clip unchanged.
			if (path==null) 
			{
				return;
			}

			StringBuilder buff = new StringBuilder();

			for (int i=0;i<path.PointCount; i++)
			{
				buff.Length=0;
				// Only point positions are used: the first point becomes a moveto and every later
				// point a straight lineto, whatever its path type.
				switch (i)
				{
					case 0 :
						buff.Append(" ").AppendFormat(ByteHelper.NZFormat, "{0:####0.###}", path.PathPoints[i].X).Append(" ")
							.AppendFormat(ByteHelper.NZFormat, "{0:####0.###}", path.PathPoints[i].Y).Append(" m");
						break;

					default :
						buff.Append(" ").AppendFormat(ByteHelper.NZFormat, "{0:####0.###}", path.PathPoints[i].X).Append(" ")
							.AppendFormat(ByteHelper.NZFormat, "{0:####0.###}", path.PathPoints[i].Y).Append(" l");
						break;
				}
				write(buff);
			}
			buff.Length = 0;
			// W n sets the clip using the nonzero winding rule and ends the path without painting
			// it.
			buff.Append(" W n");
			write(buff);

			buff.Length = 0;
			// Then sets the line width to 0, which stays in effect for later strokes until
			// DrawPath writes a width.
			buff.Append(" 0 w");
			write(buff);
		}

		//--------------------------------------------------
		// Set clip rectangle - clipping rectangle
		public void SetClip(System.Drawing.RectangleF rect)
		{
			write("% graphics::SetClip(rect)");
		}

		//--------------------------------------------------
		// Set clip region - clipping region
		public void SetClip(System.Drawing.Region region, CombineMode combineMode)
		{
			write("% graphics::SetClip(region)");
		}


		//--------------------------------------------------
		// nudge the clip
		public void TranslateClip(float x, float y)
		{
			write("% graphics::TranslateClip");
		}

		//--------------------------------------------------
		// restore old clip region
		public void ResetClip()
		{
			write("% graphics::ResetClip");
		}

		//--------------------------------------------------
		private void addPattern(ANamedPDFObject pattern)
		{
			// Registrations are keyed by the PDF resource category in which the scn and gs
			// operators look up names.
			_resources.add("Pattern", pattern);
		}
		private void addExtGState(NamedExtendedGraphicsState pat)			// ExtGState
		{
			_resources.add("ExtGState", pat);
		}

		//--------------------------------------------------
		//
		public void setOuterSize(System.Drawing.RectangleF size)
		{
			_outer_size_X_pts = size.Width;
			_outer_size_Y_pts = size.Height;

			// A non-positive width or height still records both sizes but skips the flip, the
			// translation and the clip.
			if (_outer_size_X_pts<=0 || _outer_size_Y_pts<=0)
			{
				return;
			}
			float scale_pts_to_mm = 1;

			// Scaling by 1, -1 and then translating by -height maps a point (x, y) to (x, height -
			// y). With a height of 300, y = 0 lands at 300, so y grows downward from the top. Both
			// calls also update the transformation stack.
			ScaleTransform(scale_pts_to_mm, -scale_pts_to_mm);
			TranslateTransform(0, -_outer_size_Y_pts, "setOuterSize");

			StringBuilder buff = new StringBuilder();
			// Clips everything that follows to the box from 0,0 to width,height in the flipped
			// space.
			buff.AppendFormat(ByteHelper.NZFormat, "0 0 {0:####0.###} {1:####0.###} re W n % clip to image size"
							, _outer_size_X_pts, _outer_size_Y_pts);
			write(buff);
		}

		//-------------------------------
		public void FillPath(SvgGraphicsElementRenderer grNode, Brush brush, GraphicsPath path)
		{
			// An empty path returns before any operator, so no colour or pattern is set either.
			if (path.PointCount==0) return; // dont bother if there are no points
			write("%");
			write("% starting graphics::FillPath");

			StringBuilder buff = new StringBuilder();
			// f fills with the nonzero winding rule; write strips the note, leaving just f.
			string fillCommand = "f % fill the path ";

			if (brush is SolidBrush) 
			{ 
				SolidBrush sb = (SolidBrush)brush;

				buff.Length = 0;

				Color color = sb.Color;

				float r = color.R;
				float g = color.G;
				float b = color.B;

				// Channels are divided by 256, so 255 becomes 0.99609375 and 128 becomes 0.5.
				r/=256;
				g/=256;
				b/=256;

				// Only partial alpha (1 to 254) asks for an extended graphics state; fully opaque
				// and fully transparent colours get none, and so does every colour when there is
				// no context.
				if (color.A!=00 && color.A!=255 && _rc!=null) // need an add transparency clause
				{
					NamedExtendedGraphicsState contract = _rc.createNewGState(color.A, false);
					// When a state is returned, its gs operator goes before the colour in the same
					// chunk and the state is registered under ExtGState; a null return means no gs
					// is written here.
					if (contract!=null)					// a null contract may be returned if someone else has asked
					{									// for an identical item
						buff.Append("/"+contract.getNamedPDFObjectName()+" gs\n");
						this.addExtGState(contract);
					}
				}

				buff.AppendFormat(ByteHelper.NZFormat, "{0:####0.#######} {1:####0.#######} {2:####0.#######} rg", r, g, b);
				write(buff+" % set non stroking color");

			}

			else if (brush is LinearGradientBrush)
			{
				LinearGradientBrush lgb = (LinearGradientBrush)brush;

				// Only brushes with interpolation colours become a shading pattern; otherwise the
				// path is filled with whatever fill colour was last set.
				ColorBlend	blend	= lgb.InterpolationColors;
				if (blend.Colors!=null && blend.Colors.Length>0)
				{
					float[] positions = blend.Positions;
			
					Color begin = blend.Colors[0];
					Color end   = blend.Colors[blend.Colors.Length-1];


					RectangleF gradient_rect = lgb.Rectangle;

					Matrix transform = lgb.Transform;

					GenericList coordlist = new GenericList();		// x1,y1,x2,y2 of gradient vector
					PointF[] pntf = new PointF[2];
					pntf[0].X = gradient_rect.Left;
					pntf[0].Y = gradient_rect.Top;
					pntf[1].X = gradient_rect.Left + gradient_rect.Width;
					pntf[1].Y = gradient_rect.Top;
					// Example: Left 10, Top 20 and Width 100 with an identity transform give
					// (10,20) and (110,20), which become the vector 0,0 to 100,0.
					transform.TransformPoints(pntf);
			
					// The gradient runs along the rectangle's top edge, which the brush transform
					// turns to the gradient's direction. The vector starts at 0,0: the end point
					// keeps the x and y displacement of the transformed edge.
					pntf[1].X -=pntf[0].X;	// change to a displacement
					pntf[0].X = 0;
					pntf[1].Y -=pntf[0].Y;
					pntf[0].Y = 0;

					coordlist.push_back(pntf[0].X);
					coordlist.push_back(pntf[0].Y); 
					coordlist.push_back(pntf[1].X);
					coordlist.push_back(pntf[1].Y);

					GenericList positionlist = new GenericList();

					GenericList colourlist = new GenericList();
					for (int i=0;i<blend.Colors.Length; i++)
					{
						Color col = blend.Colors[i];
						// ColorFactory receives only R, G and B, so stop colours lose their alpha.
						FOColour fcol = ColorFactory.make(col.R, col.G, col.B);
						colourlist.push_back(fcol);	
				
						if (i>0 && i<blend.Colors.Length-1)								// don't bother with first or last 
						{												// they are assumed 0,1 respectively
							positionlist.push_back(positions[i]);
						}
					}

					// colourlist holds every stop and positionlist only the inner ones; for three
					// stops at 0, 0.5 and 1, positionlist holds just 0.5.
					ComplexPattern gpat  = _rc.createNewGradient( _resources, false, colourlist, positionlist, coordlist);

					Transform ltransform = new Transform(_tstack.peek());
					// The pattern transform is the current stack top followed by a shift to the
					// rectangle's Left and Top, truncated to int, which restores the offset
					// removed from the gradient vector.
					ltransform.multiply((int)gradient_rect.Left, (int)gradient_rect.Top, 0);
					gpat.setCumulativeTransformFromSVGBase(ltransform);

					addPattern(gpat);

					buff.Length = 0;
					// Selecting the Pattern colour space and then the pattern by name makes the
					// final f paint the path with the gradient.
					buff.Append("/Pattern cs % select non-stroking color space");
					write(buff);	//set fill color space
					buff.Length = 0;
					buff.Append("/"+gpat.getNamedPDFObjectName()+" scn % select non-stroking color space");
					write(buff);	//set fill color space
				}
				else
				{
					write("% no interpolation colors in blend"); 
				}
			}
			else if (brush is PathGradientBrush)										// radial gradient
			{
				PathGradientBrush pgb = (PathGradientBrush)brush;

				ColorBlend	blend	= pgb.InterpolationColors;
				if (blend.Colors!=null && blend.Colors.Length>0)
				{

					float[] positions = blend.Positions;
			
					Color begin = blend.Colors[0];
					Color end   = blend.Colors[blend.Colors.Length-1];


					RectangleF gradient_rect = pgb.Rectangle;

					Matrix transform = pgb.Transform;

					GenericList coordlist = new GenericList();		// x1,y1,focus,x2,y2,diameter of gradient
					// The bounds come from the path being filled, not from the brush rectangle.
					float minx = float.MaxValue;
					float miny = float.MaxValue;
					float maxx = float.MinValue;
					float maxy = float.MinValue;

					// Bounds are taken from the path points only; the path has at least one point.
					foreach (PointF point_f in path.PathPoints)
					{
						minx = Math.Min(minx, point_f.X);
						miny = Math.Min(miny, point_f.Y);
						maxx = Math.Max(maxx, point_f.X);
						maxy = Math.Max(maxy, point_f.Y);
					}
			

					PointF[] pointf = new PointF[2];
					pointf[0].X = minx;
					pointf[0].Y = miny;
					pointf[1].X = maxx;
					pointf[1].Y = maxy;

					transform.TransformPoints(pointf);
					float focusX  = 0;
					// The diameter is the untransformed width of the bounds and the focus entry is
					// always 0, while both corners are transformed. Example: points spanning x 0
					// to 50 and y 10 to 30 with an identity transform give 0, 10, 0, 50, 30, 50.
					float diameterX = maxx-minx;

					coordlist.push_back(pointf[0].X);
					coordlist.push_back(pointf[0].Y);
					coordlist.push_back(focusX);
					coordlist.push_back(pointf[1].X);
					coordlist.push_back(pointf[1].Y);
					coordlist.push_back(diameterX);

					GenericList positionlist  = new GenericList();
					GenericList colourlist = new GenericList();

					for (int i=0;i<blend.Colors.Length; i++)
					{
						Color col = blend.Colors[i];
						FOColour fcol = ColorFactory.make(col.R, col.G, col.B);
						colourlist.push_back(fcol);	
				
						if (i>0 && i<blend.Colors.Length-1)								// don't bother with first or last 
						{												// they are assumed 0,1 respectively
							positionlist.push_back(positions[i]);
						}

					}

					bool	radial	  = true;
					ComplexPattern gpat  = _rc.createNewGradient( _resources, radial, colourlist, positionlist, coordlist);

					// need to add the translation which affects all subsequent entries, like the gradient definition
					Transform left = new Transform(_tstack.peek());
					// Same placement rule as the linear case: the stack top shifted by the brush
					// rectangle's truncated Left and Top.
					left.multiply((int)gradient_rect.Left, (int)gradient_rect.Top, 0);
					gpat.setCumulativeTransformFromSVGBase(left);

					addPattern(gpat);

					buff.Length = 0;
					buff.Append("/Pattern cs % select non-stroking color space");
					write(buff);	//set fill color space
					buff.Length = 0;
					buff.Append("/"+gpat.getNamedPDFObjectName()+" scn % select non-stroking color space");
					write(buff);	//set fill color space
				}
				else
				{
					write("% no interpolation colors in blend"); 
				}

			}
			else
			{
				write("% ** Brush of a type not handled in FillPath "+brush.GetType().Name); 
				buff.Length = 0;

				// Color.Empty has zero channels, so unknown brushes fill black with 0 0 0 rg.
				Color color = Color.Empty;

				float r = color.R;
				r/=256;
				float g = color.G;
				g/=256;
				float b = color.B;
				b/=256;

				buff.AppendFormat(ByteHelper.NZFormat, "{0:####0.###} {1:####0.###} {2:####0.###} rg", r, g, b);
				write(buff+" % set non stroking color");
			}

			// now loop around the path points and write the lines
			{
				PointF[] points	= path.PathPoints;
				byte[]  types  = path.PathTypes;

				// Set after a closing h, so the next point always starts a new subpath with a
				// moveto, whatever type it carries.
				bool subpath = false;
				for (int i=0; i<path.PointCount; i++) 
				{
					PointF tp		= points[i];
					int		fulltype	= types[i];
					int		type		= getFirstBits(fulltype);
					bool	closeSubpath= (fulltype & (int)System.Drawing.Drawing2D.PathPointType.CloseSubpath) != 0;

					if (subpath || type==(int)PathPointType.Start) 
					{
						if (subpath) subpath = false; // it has to be recognized!
						
						buff.Length = 0;
						buff.AppendFormat(ByteHelper.NZFormat, "{0:####0.###}", tp.X).Append(" ")
							.AppendFormat(ByteHelper.NZFormat, "{0:####0.###}", tp.Y).Append(" m");
						write(buff + " % move ");
					}

					else if (type==(int)PathPointType.Line) 
					{
						buff.Length = 0;
						buff.AppendFormat(ByteHelper.NZFormat, "{0:####0.###}", tp.X).Append(" ")
							.AppendFormat(ByteHelper.NZFormat, "{0:####0.###}", tp.Y).Append(" l");
						write(buff + " % line ");

						if (closeSubpath)
						{     
							buff.Length = 0;
							// h closes the subpath back to its start point; only line points are
							// checked for the close flag.
							buff.Append("h ");						// final join

							write(buff + " % close subpath ");
							subpath = true;
						}
					}

					else if (type==(int)PathPointType.Bezier  && i>0 && i+2<path.PointCount) 
					{
						// One Bezier run uses this point and the next two as the two control
						// points and the end point of a single c operator, and i+=2 then skips
						// them. A Bezier point at index 0, or one without two points after it,
						// writes nothing.
						buff.Length = 0;
						buff.AppendFormat(ByteHelper.NZFormat, "{0:####0.#######}", points[i].X).Append(" ")
							.AppendFormat(ByteHelper.NZFormat, "{0:####0.#######}", points[i].Y).Append(" ")
							.AppendFormat(ByteHelper.NZFormat, "{0:####0.#######}", points[i+1].X).Append(" ")
							.AppendFormat(ByteHelper.NZFormat, "{0:####0.#######}", points[i+1].Y).Append(" ")
							.AppendFormat(ByteHelper.NZFormat, "{0:####0.#######}", points[i+2].X).Append(" ")
							.AppendFormat(ByteHelper.NZFormat, "{0:####0.#######}", points[i+2].Y).Append(" ")
							.AppendFormat(ByteHelper.NZFormat, " c");
						write(buff + " % bezier ");

						i+=2;
					}
				}
				write(fillCommand);
				write("% ending graphics::FillPath");
				write("%");
			}
		}

		//-------------------------------
		private int getFirstBits(int fulltype)
		{
			// keep only the lowest two bits, the rest are flags
			uint chaff = ((uint)fulltype);
			// Shifting a 32-bit value left and then right by 30 keeps its two lowest bits, the
			// same as fulltype & 3; e.g. 0x81 (Line with CloseSubpath) gives 1 and 0x83 gives 3.
			chaff = (chaff << 30);
			chaff = (chaff >> 30);
			return (int)chaff;
		}
			
		//--------------------------------------------------
		public void DrawPath(SvgGraphicsElementRenderer grNode, Pen pen, GraphicsPath path)
		{
			if (path.PointCount==0) return; // dont bother if there are no points
			write("% graphics::DrawPath");

			Color colour = pen.Color;


			StringBuilder buff = new StringBuilder();


			// The pen colour uses the same divide-by-256 scaling as solid fills and is set as the
			// stroking colour with RG.
			float r = colour.R;
			r/=256;
			float g = colour.G;
			g/=256;
			float b = colour.B;
			b/=256;
			buff.AppendFormat(ByteHelper.NZFormat, "{0:####0.#######} {1:####0.#######} {2:####0.#######} RG", r, g, b);
			write(buff + " % set stroking color");
	
			bool dashpattern = false;
	
			buff.Length = 0;
			// The width keeps at most two decimals; e.g. 1.257 is written as 1.26 w.
			buff.AppendFormat(ByteHelper.NZFormat, "{0:##0.##} w", pen.Width);
			write(buff+" % set stroking width");

			// A dash array is written only for a custom style with at least two entries, and only
			// its first two values become the PDF dash and gap. No d operator is written for other
			// styles.
			if (pen.DashStyle==DashStyle.Custom && pen.DashPattern!=null && pen.DashPattern.Length>0)
			{
				dashpattern = true;
				StringBuilder dash = new StringBuilder();

				if (pen.DashPattern.Length>=2)
				{
					dash.Append("[").AppendFormat(ByteHelper.NZFormat, "{0:####.##}", pen.DashPattern[0])
										.AppendFormat(ByteHelper.NZFormat, " {0:####.##}", pen.DashPattern[1]).Append("] 0 d ");
					write(dash+ " % set dash pattern ");
				}
			}
		
			// now loop around the path points and write the lines
			{
				PointF[] points = path.PathPoints;
				byte[] types = path.PathTypes;
				bool subpath = false;

				for (int i=0; i<path.PointCount; i++) 
				{
					PointF tp			= points[i];
					int fulltype		= types[i];
					int type			= getFirstBits(fulltype);

					// convert this to boolean
					bool closeSubpath	= (fulltype & (int)(PathPointType.CloseSubpath)) != 0 ;


					if (subpath || type==(int)PathPointType.Start) 
					{
						if (subpath) subpath = false; // it has to be recognized!
						
						buff.Length = 0;
						buff.AppendFormat(ByteHelper.NZFormat, "{0:####0.###}", tp.X).Append(" ")
							.AppendFormat(ByteHelper.NZFormat, "{0:####0.###}", tp.Y).Append(" m");
						write(buff + " % move ");
					}

					else if (type==(int)PathPointType.Line) 
					{
						buff.Length = 0;
						buff.AppendFormat(ByteHelper.NZFormat, "{0:####0.###}", tp.X).Append(" ")
							.AppendFormat(ByteHelper.NZFormat, "{0:####0.###}", tp.Y).Append(" l");
						write(buff + " % line ");

						if (closeSubpath)
						{     
							buff.Length = 0;
							buff.Append("h ");						// final join
							write(buff + " % close subpath ");
							subpath = true;
						}
					}

					else if (type==(int)PathPointType.Bezier && i>0 && i+2<path.PointCount) 
					{
						buff.Length = 0;
						buff.AppendFormat(ByteHelper.NZFormat, "{0:####0.#######}", points[i].X).Append(" ")
							.AppendFormat(ByteHelper.NZFormat, "{0:####0.#######}", points[i].Y).Append(" ")
							.AppendFormat(ByteHelper.NZFormat, "{0:####0.#######}", points[i+1].X).Append(" ")
							.AppendFormat(ByteHelper.NZFormat, "{0:####0.#######}", points[i+1].Y).Append(" ")
							.AppendFormat(ByteHelper.NZFormat, "{0:####0.#######}", points[i+2].X).Append(" ")
							.AppendFormat(ByteHelper.NZFormat, "{0:####0.#######}", points[i+2].Y).Append(" ")
							.AppendFormat(ByteHelper.NZFormat, " c");
						write(buff + " % bezier ");

						i+=2;
					}
				}
				// S strokes the path built above; subpaths are closed only where h was already
				// written.
				write("S % stroke the line "); 
				// Restores a solid line after a custom dash so that later strokes are not dashed.
				if (dashpattern) write(" [] 0 d % reset dash pattern "); // reset dash mode to SolidLine
			}
		}

		//--------------------------------------------------
		//
		public void TranslateTransform(float dx, float dy, string caller)
		{

			// move the transform
			StringBuilder buff = new StringBuilder();
			// Offsets are rounded to four places and then formatted with at most three decimals.
			buff.AppendFormat(ByteHelper.NZFormat, "1 0 0 1 {0:####0.###} {1:####0.###} cm % graphics::TranslateTransform "+caller
							, round(dx), round(dy) );
			write(buff);
			
			Transform left = _tstack.peek();
			// No new entry is pushed: the offset is multiplied into the transform that peek
			// returns, using whole-number offsets after an int cast.
			left.multiply((int)dx, (int)dy, 0);
		}

		//--------------------------------------------------
		//
		public void ScaleTransform(float sx, float sy)
		{
			// A zero factor is ignored entirely, writing nothing and leaving the stack alone,
			// since it would collapse the coordinate space.
			if (sx==0 || sy ==0) return;
			// move the transform
			StringBuilder buff = new StringBuilder();
			buff.AppendFormat(ByteHelper.NZFormat, "{0:####0.###} 0 0 {1:####0.###} 0 0 cm % graphics::ScaleTransform"
					, round(sx), round(sy));
			write(buff);		
			
			Transform left = _tstack.peek();
			left.multiply(sx, 0, 0, sy, 0, 0);
		}
		/// <summary>
		/// Rounds to four decimal places before formatting; e.g. 1.23456 becomes 1.2346 and then
		/// appears as 1.235.
		/// </summary>
		private double round(double d) { return Math.Round(d, 4); }
		private double round(float d) { return Math.Round(d, 4); }

		//--------------------------------------------------
		//
		public void RotateTransform(float angle)
		{
			write(" % graphics::RotateTransform");
		}

		//--------------------------------------------------
		public int getWidthInMps()
		{
			// The size in points is truncated to a whole number before being multiplied by 1000;
			// e.g. 595.8 gives 595000.
			return ((int)_outer_size_X_pts)*1000;
		}
		public int getHeightInMps()
		{
			return ((int)_outer_size_Y_pts)*1000;
		}


		//--------------------------------------------------
		public PDFRenderingContext getRC() {return _rc;}

		//--------------------------------------------------
		public ResourceUsage getResources()  {return _resources;}
		public GenericList getNestedImages() {return _nested_images;}

		//--------------------------------------------------
		public void ReferenceExternalImage_Vector(PDFRenderingContext pdf_rc, VectorImage logical_image, System.Drawing.Rectangle dest_rect, int image_width_mps, int image_height_mps)
		{
            write(" % graphics::ReferenceExternalImage++");
			// Returns when either argument is null, or when no XObject exists after
			// createImageXObjectIfNeeded; the opening marker writes nothing.
			if (pdf_rc==null || logical_image==null) return;
			pdf_rc.createImageXObjectIfNeeded(logical_image);
			XObject xobj = logical_image.getXObject();

			if (xobj==null) return;

			StringBuilder buff = new StringBuilder();

			int image_dest_height	  =		0;
			int edge_dest_nudge_x	  =		0;
			int edge_dest_nudge_y	  =		0;

			image_dest_height			=dest_rect.Height;
			edge_dest_nudge_x			=dest_rect.X;
			edge_dest_nudge_y			=dest_rect.Y;
			
			Transform matrix = new Transform(1, 0, 0, 1, edge_dest_nudge_x, edge_dest_nudge_y);
				
			// this resize could be done better for non uniform resolution images

			float x_size_ratio = 1F;
			float y_size_ratio = 1F;
			int image_native_width_mps = logical_image.getWidthMps();
			int image_native_height_mps = logical_image.getHeightMps();

			if (image_native_width_mps!=0)
			{
				// Each scale factor relates the destination size times 1000 to the image's native
				// size; e.g. a destination width of 100 over a native width of 50000 gives 2. A
				// native size of 0 leaves the factor at 1.
				x_size_ratio = (dest_rect.Width * 1000f)/image_native_width_mps;
			}
			if (image_native_height_mps!=0)
			{
				y_size_ratio = (dest_rect.Height * 1000f)/image_native_height_mps;
			}

			// this is stretching the image to match the standard vector svg image coordinate space.
			matrix.multiply(x_size_ratio, 0f, 0f, y_size_ratio, 0f, 0f);
			matrix.fixupExponents();

			// Emits a y flip with an x offset of 1 and a y offset equal to the destination height.
			buff.Append(" 1 0 0 -1 1 ").Append(image_dest_height).Append(" cm")  ; // go back to the centre of the svg base coordinate space
			write(buff.ToString());

			buff.Length = 0;
			// The matrix is written field by field, with dy negated to match the flipped y axis
			// set just before.
			buff.Append(" ")
				.Append(matrix.m11).Append(" ")
				.Append(matrix.m12).Append(" ")
				.Append(matrix.m21).Append(" ")
				.Append(matrix.m22).Append(" ")
				.Append(matrix.dx).Append(" ")
				.Append(-matrix.dy).Append(" cm")
				; // do the transforms specified in the svg entry
				
			write(buff.ToString());
			
			buff.Length = 0;
			buff.Append(" ").Append(" /").Append(xobj.getName().getValue()).Append(" Do ")  ;
			write(buff.ToString());


			// Registering the object under XObject lets the Do name resolve in this content's
			// resources.
			_resources.add("XObject", xobj);

			write(" % graphics::ReferenceExternalImage--");

			_nested_images.push_back(logical_image);
			Catalog catalog = pdf_rc.getCatalog();
			if (catalog!=null)
			{
				GenericList unwritten = catalog.getUnwrittenObjects();
				if (unwritten!=null)
				{	
					// Queues the XObject and then any additional objects it carries for writing.
					// Nothing is queued when the catalog or its list is null, although the
					// resource and the nested image are already recorded.
					unwritten.push_back(new RenderedObject(pdf_rc, xobj));						// needs the rc for filters, etc.
					addUnwrittenAdditionalObjectsToCatalog(pdf_rc, catalog, xobj);								// any other objects that have to be written to the ref table (resources mostly)
				}
			}
		}

		//--------------------------------------------------
		public void ReferenceExternalImage_Bitmap(PDFRenderingContext pdf_rc, LogicalImage logical_image, System.Drawing.Rectangle dest_rect)
		{
            write(" % graphics::ReferenceExternalImage++");
			if (pdf_rc==null || logical_image==null) return;
			pdf_rc.createImageXObjectIfNeeded(logical_image);
			XObject xobj = logical_image.getXObject();

			if (xobj==null) return;

			StringBuilder buff = new StringBuilder();

			{
				int default_image_width_pts  = 200;
				int default_image_height_pts = 200;
			
				int width				  =		default_image_width_pts;
				int height				  =		default_image_height_pts;

				int edge_dest_nudge_x	  =		0;
				int edge_dest_nudge_y	  =		0;
				width  = dest_rect.Width;
				height = dest_rect.Height;
				edge_dest_nudge_x = dest_rect.X;
				edge_dest_nudge_y = dest_rect.Y;

				// Same flip as the vector case; the next cm then scales the image's unit square to
				// the destination size. Example: a 120 by 80 destination at 10,20 gives 1 0 0 -1 1
				// 80 cm and then 120 0 0 80 10 -20 cm.
				buff.Append(" 1 0 0 -1 1 ").Append(height).Append(" cm")  ; // go back to the centre of the svg base coordinate space
				write(buff.ToString());

				buff.Length = 0;
				buff.Append(" ").Append(width).Append(" 0 0 ").Append(height).Append(" ").Append(edge_dest_nudge_x).Append(" ").Append(-edge_dest_nudge_y).Append(" cm")
					.Append(" /").Append(xobj.getName().getValue()).Append(" Do ") ;  
				write(buff.ToString());

				_resources.add("XObject", xobj);

			_nested_images.push_back(logical_image);
			Catalog catalog = pdf_rc.getCatalog();
			// A missing catalog or list ends the call only after the drawing and the resource
			// registration are done.
			if (catalog==null) return;
			GenericList unwritten = catalog.getUnwrittenObjects();
			if (unwritten==null) return;

			unwritten.push_back(new RenderedObject(pdf_rc, xobj));						// needs the rc for filters, etc.
			addUnwrittenAdditionalObjectsToCatalog(pdf_rc, catalog, xobj);								// any other objects that have to be written to the ref table (resources mostly)
			}
		}

		//--------------------------------------------------
		private void addUnwrittenAdditionalObjectsToCatalog(PDFRenderingContext pdf_rc, Catalog catalog, XObject x_object)
		{
			// Guards again because this method re-reads the list itself rather than receiving it.
			if (catalog==null) return;
			GenericList unwritten = catalog.getUnwrittenObjects();
			if (unwritten==null) return;

			// do we need to add any other objects?

			GenericList additionals = x_object.getAdditionalObjects();					// this could change into an unbounded loop if getXObject ever creates unbounded number of additional objects
			if (additionals!=null)
			{
				// Each additional object is wrapped with the same rendering context as the XObject
				// before it is queued; a null list adds nothing.
				foreach (PDFObject po in additionals)
				{
					unwritten.push_back(new RenderedObject(pdf_rc, po));
				}
			}
		}

		//--------------------------------------------------
		public int getTStackSize()
		{
			// Includes the identity entry pushed by the constructor, so when every push has been
			// matched by a pop it reports the same size as right after construction.
			return (_tstack).size();
		}
		public TransformationStack getTStack() {return _tstack;}
	}
}
