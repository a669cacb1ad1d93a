// Gray: blends the input toward its luminance by Factor (c0): 0 leaves it as it is, 1 is all gray.
sampler2D input : register(s0);
float factor : register(c0);

float4 main(float2 uv : TEXCOORD) : COLOR
{
    float4 color = tex2D(input, uv);
    float gray = dot(color.rgb, float3(0.3, 0.59, 0.11));
    color.rgb = lerp(color.rgb, gray, factor);
    return color;
}
