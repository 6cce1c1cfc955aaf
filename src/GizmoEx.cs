using UnityEngine;

/// <summary>
/// An extension of the Gizmos class included with Unity that adds more shapes
/// that are easy to scale.
/// 
/// All the shapes are based on a cube that is 1 unit to a side.
/// </summary>
public class GizmoEx {

	// Points at the top
	private static Vector3 t1 = new Vector3(-0.5f, 0.5f, -0.5f);
	private static Vector3 t2 = new Vector3(0f, 0.5f, -0.5f);
	private static Vector3 t3 = new Vector3(0.5f, 0.5f, -0.5f);
	private static Vector3 t4 = new Vector3(0.5f, 0.5f, 0f);
	private static Vector3 t5 = new Vector3(0.5f, 0.5f, 0.5f);
	private static Vector3 t6 = new Vector3(0f, 0.5f, 0.5f);
	private static Vector3 t7 = new Vector3(-0.5f, 0.5f, 0.5f);
	private static Vector3 t8 = new Vector3(-0.5f, 0.5f, 0f);
	private static Vector3 tc = new Vector3(0f, 0.5f, 0f);         // (0,0.5,0) 

	// Points in the middle
	private static Vector3 m1 = new Vector3(-0.5f, 0f, -0.5f);    // (-0.5,0,-0.5)
	private static Vector3 m2 = new Vector3(0f, 0f, -0.5f);       // (0,0,-0.5)     
	private static Vector3 m3 = new Vector3(0.5f, 0f, -0.5f);     // (0.5,0,-0.5)   
	private static Vector3 m4 = new Vector3(0.5f, 0f, 0f);        // (0.5,0,0)      
	private static Vector3 m5 = new Vector3(0.5f, 0f, 0.5f);      // (0.5,0,0.5)    
	private static Vector3 m6 = new Vector3(0f, 0f, 0.5f);        // (0,0,0.5)      
	private static Vector3 m7 = new Vector3(-0.5f, 0f, 0.5f);     // (-0.5,0,0.5)   
	private static Vector3 m8 = new Vector3(-0.5f, 0f, 0f);       // (-0.5,0,0)     
	private static Vector3 mc = new Vector3(0f, 0f, 0f);          // (0,0,0)        

	// Points at the bottom
	private static Vector3 b1 = new Vector3(-0.5f, -0.5f, -0.5f);
	private static Vector3 b2 = new Vector3(0f, -0.5f, -0.5f);
	private static Vector3 b3 = new Vector3(0.5f, -0.5f, -0.5f);
	private static Vector3 b4 = new Vector3(0.5f, -0.5f, 0f);
	private static Vector3 b5 = new Vector3(0.5f, -0.5f, 0.5f);
	private static Vector3 b6 = new Vector3(0f, -0.5f, 0.5f);
	private static Vector3 b7 = new Vector3(-0.5f, -0.5f, 0.5f);
	private static Vector3 b8 = new Vector3(-0.5f, -0.5f, 0f);
	private static Vector3 bc = new Vector3(0f, -0.5f, 0f);

	// Circle points
	private static Vector3 c0 = new Vector3(0.5f, 0f, 0f); 
	private static Vector3 c1 = new Vector3(0.47552827f, 0f, 0.1545085f); 
	private static Vector3 c2 = new Vector3(0.4045085f, 0f, 0.29389262f); 
	private static Vector3 c3 = new Vector3(0.29389262f, 0f, 0.4045085f); 
	private static Vector3 c4 = new Vector3(0.1545085f, 0f, 0.47552827f); 
	private static Vector3 c5 = new Vector3(3.061516e-17f, 0f, 0.5f); 
	private static Vector3 c6 = new Vector3(-0.1545085f, 0f, 0.47552827f); 
	private static Vector3 c7 = new Vector3(-0.29389262f, 0f, 0.4045085f); 
	private static Vector3 c8 = new Vector3(-0.4045085f, 0f, 0.29389262f); 
	private static Vector3 c9 = new Vector3(-0.47552827f, 0f, 0.1545085f); 
	private static Vector3 c10 = new Vector3(-0.5f, 0f, 6.123032e-17f); 
	private static Vector3 c11 = new Vector3(-0.47552827f, 0f, -0.1545085f); 
	private static Vector3 c12 = new Vector3(-0.4045085f, 0f, -0.29389262f); 
	private static Vector3 c13 = new Vector3(-0.29389262f, 0f, -0.4045085f); 
	private static Vector3 c14 = new Vector3(-0.1545085f, 0f, -0.47552827f); 
	private static Vector3 c15 = new Vector3(-9.1845477e-17f, 0f, -0.5f); 
	private static Vector3 c16 = new Vector3(0.1545085f, 0f, -0.47552827f); 
	private static Vector3 c17 = new Vector3(0.29389262f, 0f, -0.4045085f); 
	private static Vector3 c18 = new Vector3(0.4045085f, 0f, -0.29389262f); 
	private static Vector3 c19 = new Vector3(0.47552827f, 0f, -0.1545085f); 

	private static Vector3[][] gizTriangles2D = new Vector3[][] { 
		new Vector3[] { m1, m3, m6 },  // Forward // a, c, f
		new Vector3[] { m1, m4, m7 },  // Right   // a, d, g
		new Vector3[] { m2, m5, m7 },  // Back    // b, e, g
		new Vector3[] { m3, m5, m8 }, // Left    // c, e, h
	};
	private static Vector3[][] gizAsterisk = new Vector3[][] { 
		new Vector3[] { m1, m5 }, 
		new Vector3[] { m2, m6 }, 
		new Vector3[] { m3, m7 }, 
		new Vector3[] { m4, m8 }, 
	};
	private static Vector3[][] gizAsterisk3D = new Vector3[][] { 
		new Vector3[] { t1, b5 }, 
		new Vector3[] { t3, b7 }, 
		new Vector3[] { t5, b1 }, 
		new Vector3[] { t7, b3 }, 
		new Vector3[] { tc, bc }, 
		new Vector3[] { m2, m6 }, 
		new Vector3[] { m4, m8 },
	};


	private static Vector3[] gizCircle5 = new Vector3[] { c0, c4, c8, c12, c16 };
	private static Vector3[] gizCircle10 = new Vector3[] { c0, c2, c4, c6, c8, c10, c12, c14, c16, c18 };
	private static Vector3[] gizCircle20 = new Vector3[] { c0, c1, c2, c3, c4, c5, c6, c7, c8, c9, 
		c10, c11, c12, c13, c14, c15, c16, c17, c18, c19 };


	private static Vector3[][] gizCrosshair = new Vector3[][] { 
		new Vector3[] { m2, m6 }, 
		new Vector3[] { m4, m8 },
	};
	private static Vector3[][] gizCrosshair3D = new Vector3[][] { 
		new Vector3[] { tc, bc }, 
		new Vector3[] { m2, m6 }, 
		new Vector3[] { m4, m8 },
	};

		
	private static Vector3[][] gizDiamond = new Vector3[][] { 
		new Vector3[] { m1, tc, m3, m5, tc, m7 }, 
		new Vector3[] { bc, m1, m3, bc, m5, m7 },
	};

	private static Vector3[][] gizPyramid = new Vector3[][] { 
		new Vector3[] { m1, m3, m5, m7, m1, Vector3.up, m5 }, 
		new Vector3[] { m3, Vector3.up, m7 },
	};
	private static Vector3[] gizSquare = new Vector3[] { 
		m1, m3, m5, m7,
	};


	private static Vector3[] gizStrange = new Vector3[] { 
		t1, t2, t3, t4, tc, t8, t7, t6, t5, m5, m6, m7, m8, 
		mc, m4, m3, m2, m1, b1, b2, b3, b4, bc, b8, b7, b6, b5, 
	};


	private static Vector3[][] gizX = new Vector3[][] { 
		new Vector3[] { m1, m5 }, 
		new Vector3[] { m3, m7 },
	};


	/// <summary>
	/// Define the directions in more meaningful terms
	/// </summary>
	public enum Direction {
		None = -1,
		Forward,
		Right,
		Back,
		Left
	}

	/// <summary>
	/// Draws the asterisk at a given position.  This position can be of type Transform
	/// as well.
	/// </summary><param name="position">Position to display the asterisk.</param>
	/// <param name="size">Size of the asterisk.</param>
	public static void Asterisk(Vector3 position, Vector3 size) {
		Path(positionObject(gizAsterisk, position, size), false);
	}

	/// <summary>
	/// This draws the asterisk transformed to the current object.
	/// </summary>
	/// <param name="trans">Trans.</param>
	public static void Asterisk(Transform trans) {
		Path(positionObject(gizAsterisk, trans), false);
	}

	/// <summary>
	/// Draws the asterisk at a given position.  This position can be of type Transform
	/// as well.
	/// </summary><param name="position">Position to display the asterisk.</param>
	/// <param name="size">Size of the asterisk.</param>
	public static void Asterisk3D(Vector3 position, Vector3 size) {
		Path(positionObject(gizAsterisk3D, position, size), false);
	}

	/// <summary>
	/// This draws the asterisk transformed to the current object.
	/// </summary>
	/// <param name="trans">Trans.</param>
	public static void Asterisk3D(Transform trans) {
		Path(positionObject(gizAsterisk3D, trans), false);
	}

	/// <summary>
	/// Draws 3 identity arrows at a given position.  This position can be of type Transform
	/// as well.
	/// </summary><param name="position">Position to display the arrows.</param>
	/// <param name="size">Size of the arrows.</param>
	public static void Axes(Vector3 position, Vector3 size) {
		Color saveGizColor = Gizmos.color;

		Gizmos.color = Color.red;
		Vector3[] xAxis = new Vector3[] { mc, m4 * 2 };
		Path(positionObject(xAxis, position, size), false);

		Gizmos.color = Color.green;
		Vector3[] yAxis = new Vector3[] { mc, tc * 2 };
		Path(positionObject(yAxis, position, size), false);

		Gizmos.color = Color.blue;
		Vector3[] zAxis = new Vector3[] { mc, m6 * 2 };
		Path(positionObject(zAxis, position, size), false);

		Gizmos.color = saveGizColor;
	}

	/// <summary>
	/// This draws the arrow axes transformed to the current object.
	/// </summary>
	/// <param name="trans">Trans.</param>
	public static void Axes(Transform trans) {
		Color saveGizColor = Gizmos.color;

		Gizmos.color = Color.red;
		Vector3[] xAxis = new Vector3[] { mc, m4 * 2 };
		Path(positionObject(xAxis, trans), false);

		Gizmos.color = Color.green;
		Vector3[] yAxis = new Vector3[] { mc, tc * 2 };
		Path(positionObject(yAxis, trans), false);

		Gizmos.color = Color.blue;
		Vector3[] zAxis = new Vector3[] { mc, m6 * 2 };
		Path(positionObject(zAxis, trans), false);

		Gizmos.color = saveGizColor;
	}

	/// <summary>
	/// Draws the circle at a given position.  This position can be of type Transform
	/// as well.
	/// </summary><param name="position">Position to display the circle.</param>
	/// <param name="size">Size of the circle.</param>
	public static void Circle(Vector3 position, Vector3 size) {
		Circle10(position, size);
	}

	/// <summary>
	/// This draws the circle transformed to the current object.
	/// </summary>
	/// <param name="trans">Trans.</param>
	public static void Circle(Transform trans) {
		Circle10(trans);
	}

	/// <summary>
	/// Draws the circle at a given position.  This position can be of type Transform
	/// as well.
	/// </summary><param name="position">Position to display the circle.</param>
	/// <param name="size">Size of the circle.</param>
	public static void Circle5(Vector3 position, Vector3 size) {
		Path(positionObject(gizCircle5, position, size), true);
	}

	/// <summary>
	/// This draws the circle transformed to the current object.
	/// </summary>
	/// <param name="trans">Trans.</param>
	public static void Circle5(Transform trans) {
		Path(positionObject(gizCircle5, trans), true);
	}

	/// <summary>
	/// Draws the circle at a given position.  This position can be of type Transform
	/// as well.
	/// </summary><param name="position">Position to display the circle.</param>
	/// <param name="size">Size of the circle.</param>
	public static void Circle10(Vector3 position, Vector3 size) {
		Path(positionObject(gizCircle10, position, size), true);
	}

	/// <summary>
	/// This draws the circle transformed to the current object.
	/// </summary>
	/// <param name="trans">Trans.</param>
	public static void Circle10(Transform trans) {
		Path(positionObject(gizCircle10, trans), true);
	}

	/// <summary>
	/// Draws the cirlce at a given position.  This position can be of type Transform
	/// as well.
	/// </summary><param name="position">Position to display the circle.</param>
	/// <param name="size">Size of the circle.</param>
	public static void Circle20(Vector3 position, Vector3 size) {
		Path(positionObject(gizCircle20, position, size), true);
	}

	/// <summary>
	/// This draws the circle transformed to the current object.
	/// </summary>
	/// <param name="trans">Trans.</param>
	public static void Circle20(Transform trans) {
		Path(positionObject(gizCircle20, trans), true);
	}



	/// <summary>
	/// Draws the cross+ at a given position.  This position can be of type Transform
	/// as well.
	/// </summary><param name="position">Position to display the cross+.</param>
	/// <param name="size">Size of the cross+.</param>
	public static void Crosshair(Vector3 position, Vector3 size) {
		Path(positionObject(gizCrosshair, position, size), false);
	}

	/// <summary>
	/// This draws the cross+ transformed to the current object.
	/// </summary>
	/// <param name="trans">Trans.</param>
	public static void Crosshair(Transform trans) {
		Path(positionObject(gizCrosshair, trans), false);
	}

	/// <summary>
	/// Draws the cross+ at a given position.  This position can be of type Transform
	/// as well.
	/// </summary><param name="position">Position to display the cross+.</param>
	/// <param name="size">Size of the cross+.</param>
	public static void Crosshair3D(Vector3 position, Vector3 size) {
		Path(positionObject(gizCrosshair3D, position, size), false);
	}

	/// <summary>
	/// This draws the cross+ transformed to the current object.
	/// </summary>
	/// <param name="trans">Trans.</param>
	public static void Crosshair3D(Transform trans) {
		Path(positionObject(gizCrosshair3D, trans), false);
	}

	/// <summary>
	/// Draws the diamond at a given position.  This position can be of type Transform
	/// as well.
	/// </summary><param name="position">Position to display the diamond.</param>
	/// <param name="size">Size of the diamond.</param>
	public static void Diamond(Vector3 position, Vector3 size) {
		Path(positionObject(gizDiamond, position, size), true);
	}

	/// <summary>
	/// This draws the diamond transformed to the current object.
	/// </summary>
	/// <param name="trans">Trans.</param>
	public static void Diamond(Transform trans) {
		Path(positionObject(gizDiamond, trans), true);
	}

	/// <summary>
	/// Path the specified position andlooped.
	/// </summary>
	/// <param name="position">Position.</param>
	/// <param name="looped">Looped.</param>
	public static void Path(Vector3[] position, bool looped) {
		if( position.Length < 2) {
			return;
		}

		for( int i = 1; i < position.Length; i++) {
			Gizmos.DrawLine( position[i - 1], position[i]);
		}

		if( looped) {
			Gizmos.DrawLine(position[0], position[position.Length - 1]);
		}
	}

	/// <summary>
	/// Paths the specified position and looped.
	/// </summary>
	/// <param name="position">Position.</param>
	/// <param name="looped">Looped.</param>
	public static void Path(Vector3[][] position, bool looped) {
		for( int j = 0; j < position.Length; j++) {
			if( position[j].Length < 2) {
				continue;
			}

			for( int i = 1; i < position[j].Length; i++) {
				Gizmos.DrawLine( position[j][i - 1], position[j][i]);
			}

			if( looped) {
				Gizmos.DrawLine(position[j][0], position[j][position[j].Length - 1]);
			}
		}
	}

	/// <summary>
	/// Draws the pyramid at a given position.  This position can be of type Transform
	/// as well.
	/// </summary><param name="position">Position to display the pyramid.</param>
	/// <param name="size">Size of the pyramid.</param>
	public static void Pyramid(Vector3 position, Vector3 size) {
		Path(positionObject(gizPyramid, position, size), false);
	}

	/// <summary>
	/// This draws the pyramid transformed to the current object.
	/// </summary>
	/// <param name="trans">Trans.</param>
	public static void Pyramid(Transform trans) {
		Path(positionObject(gizPyramid, trans), false);
	}

	/// <summary>
	/// Draws the square at a given position.  This position can be of type Transform
	/// as well.
	/// </summary><param name="position">Position to display the square.</param>
	/// <param name="size">Size of the square.</param>
	public static void Square(Vector3 position, Vector3 size) {
		Path(positionObject(gizSquare, position, size), true);
	}

	/// <summary>
	/// This draws the square transformed to the current object.
	/// </summary>
	/// <param name="trans">Trans.</param>
	public static void Square(Transform trans) {
		Path(positionObject(gizSquare, trans), true);
	}

	/// <summary>
	/// Draws the strange at a given position.  This position can be of type Transform
	/// as well.
	/// </summary><param name="position">Position to display the strange.</param>
	/// <param name="size">Size of the strange.</param>
	public static void Strange(Vector3 position, Vector3 size) {
		Path(positionObject(gizStrange, position, size), false);
	}

	/// <summary>
	/// This draws the strange transformed to the current object.
	/// </summary>
	/// <param name="trans">Trans.</param>
	public static void Strange(Transform trans) {
		Path(positionObject(gizStrange, trans), false);
	}

	/// <summary>
	/// Draws the triangle at a given position.  This position can be of type Transform
	/// as well.  Be sure and specify a direction out of the 4 allowed directions.
	/// </summary>
	/// <param name="direction">Direction to show.</param>
	/// <param name="position">Position to display the triangle.</param>
	/// <param name="size">Size of the triangle.</param>
	public static void Triangle(Direction direction, Vector3 position, Vector3 size) {
		if( direction > Direction.None) {
			Path(positionObject(gizTriangles2D[(int)direction], position, size), true);
		}
	}

	/// <summary>
	/// This draws the triangle transformed to the current object.
	/// </summary>
	/// <param name="direction">Direction.</param>
	/// <param name="trans">Trans.</param>
	public static void Triangle(Direction direction, Transform trans) {
		if( direction > Direction.None) {
			Path(positionObject(gizTriangles2D[(int)direction], trans), true);
		}
	}

	/// <summary>
	/// Draws the X at a given position.  This position can be of type Transform
	/// as well.
	/// </summary><param name="position">Position to display the X.</param>
	/// <param name="size">Size of the X.</param>
	public static void X(Vector3 position, Vector3 size) {
		Path(positionObject(gizX, position, size), false);
	}

	/// <summary>
	/// This draws the x transformed to the current object.
	/// </summary>
	/// <param name="trans">Trans.</param>
	public static void X(Transform trans) {
		Path(positionObject(gizX, trans), false);
	}


	private static Vector3[] positionObject(Vector3[] shape, Vector3 position, Vector3 size) {
		Vector3[] tempShape = new Vector3[shape.Length];
		
		for( int i = 0; i < shape.Length; i++) {
			tempShape[i] = new Vector3(shape[i].x * size.x, shape[i].y * size.y, shape[i].z * size.z) + position;
		}
		
		return tempShape;
	}

	private static Vector3[] positionObject(Vector3[] shape, Transform trans) {
		Vector3[] tempShape = new Vector3[shape.Length];
		
		for( int i = 0; i < shape.Length; i++) {
			tempShape[i] = trans.localToWorldMatrix.MultiplyPoint( shape[i]);
		}
		
		return tempShape;
	}

	private static Vector3[][] positionObject(Vector3[][] shape, Vector3 position, Vector3 size) {
		Vector3[][] tempShape = new Vector3[shape.Length][];

		for( int i = 0; i < shape.Length; i++) {
			tempShape[i] = new Vector3[shape[i].Length];

			for( int j = 0; j < shape[i].Length; j++) {
				tempShape[i][j] = new Vector3(shape[i][j].x * size.x, shape[i][j].y * size.y, shape[i][j].z * size.z) + position;
			}
		}

		return tempShape;
	}

	private static Vector3[][] positionObject(Vector3[][] shape, Transform trans) {
		Vector3[][] tempShape = new Vector3[shape.Length][];

		for( int i = 0; i < shape.Length; i++) {
			tempShape[i] = new Vector3[shape[i].Length];

			for( int j = 0; j < shape[i].Length; j++) {
				tempShape[i][j] = trans.localToWorldMatrix.MultiplyPoint( shape[i][j]);
			}
		}
		
		return tempShape;
	}


	#region Singleton
	class Nested
	{
		// Explicit static constructor to tell C# compiler
		// not to mark type as beforefieldinit
		static Nested() {}
		
		internal static readonly GizmoEx instance = new GizmoEx();
	}
	
	static GizmoEx Instance { get { return Nested.instance; } }


	private GizmoEx() 
	{}
	#endregion
}
