/*
 * Wraps one page's Graphics for the writers. setTransform replaces the current transform with the
 * page base combined with a run's transform. The pushTransform overloads compose onto whatever
 * transform is current, and pushState and popState change nothing.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System;

using ibex4.destinations.pdf;

namespace ibex4.gdi {
	// A helper class for the Graphics class. Transforms given to setTransform
	// are applied on top of the page's scale and rotate transform.
	internal class GraphicsHelper {
		public Graphics _graphics;
		private  Matrix _scale_and_rotate_transform; // applied to all setTransform calls

		Stack _states = new Stack();
	
		public GraphicsHelper(Graphics g, Matrix scale_and_rotate_transform) {
			_graphics = g;
			_scale_and_rotate_transform = scale_and_rotate_transform;
		}
		
		public GraphicsHelper pushState() {
			return this;
		}

		public void popState() {
		}

		
		
		
		public void pushTransform(Transform tr) {
			Matrix m = new Matrix (tr.m11, tr.m12, tr.m21, tr.m22, tr.dx, tr.dy);
			_graphics.MultiplyTransform(m, MatrixOrder.Prepend);
		}
		
		public void setTransform(Transform tr) {
			// The base is cloned so the shared base matrix is never altered; otherwise each call
			// would stack onto the previous run's transform.
			Matrix stick = _scale_and_rotate_transform.Clone();
			Matrix m = new Matrix (tr.m11, tr.m12, tr.m21, tr.m22, tr.dx, tr.dy);

			// Prepend applies the run transform first and then the page flip: translating by
			// 50,100 on a page 800 high sends the run origin to 50,700.
			stick.Multiply (m, MatrixOrder.Prepend);
			
			_graphics.Transform = stick;
			
		}
		
		public GraphicsHelper pushTransform(int x, int y) {
			_graphics.MultiplyTransform(new Matrix(1.0f, 0.0f, 0.0f, 1.0f, x, y), MatrixOrder.Prepend);
			return this;
		}

		

		public void FillRectangle(Brush brush, int _x, int _y, int _width_mps, int _height_mps) {
			_graphics.FillRectangle(brush, _x, _y, _width_mps, _height_mps);
		}
		
		public void DrawString(String str, Font font, Brush brush, PointF point) {
			_graphics.DrawString(str, font, brush, point);
		}
	}

	
}
